/*
 * Shows loot after a fight. Show rolls drops for each enemy type in Fight.EnemyTypes against that
 * type's drop table and stacks the results into the panel's slots. GetAll then moves each slot
 * that fits into the inventory.
 */
using System.Collections.Generic;
using UnityEngine;

public class PanelLoot : Panel
{
  [System.NonSerialized]
  public List<Item> mItems = new List<Item>();
  private Transform mItemHandler;

  public override void Awake()
  {
    base.Awake();
    this.mItemHandler = this.transform.Find("Items");
    // Slots are gathered only once, in child order.
    if (this.mItems.Count != 0)
      return;
    for (int index = 0; index < this.mItemHandler.childCount; ++index)
    {
      Item slot = this.mItemHandler.GetChild(index).GetComponent<Item>();
      this.mItems.Add(slot);
      slot.Slot = SlotType.None;
    }
  }

  public override void Show()
  {
    this.GetRandomLoot();
    base.Show();
    this.SetPosition(new Vector2(-280f, 0.0f));
  }

  private void GetRandomLoot()
  {
    foreach (EnemyType enemyType in Fight.EnemyTypes)
    {
      foreach (ItemDrop itemDrop in Content.DropData.GetItems(enemyType))
      {
        // Random.value lies in [0,1], so after scaling by 100, a DropChance of 25 passes about a
        // quarter of the time and 100 always passes.
        if (UnityEngine.Random.value * 100f <= itemDrop.DropChance)
          this.AddItem(itemDrop.ItemType);
      }
    }
  }

  public void AddItem(ItemType item)
  {
    Item slot = this.mItems.Find(i =>
    {
      // Loot stacks cap at 10, below the inventory's cap of 20.
      if (i.Data != null && i.Data.Type == item)
        return i.Count < 10;
      return false;
    });
    if (slot != null && slot.Data.Stackable)
    {
      slot.AddCount(1);
    }
    else
    {
      for (int index = 0; index < this.mItems.Count; ++index)
      {
        if (this.mItems[index].Data == null)
        {
          this.mItems[index].Set(Content.GetItemData(item), new int?());
          break;
        }
      }
    }
  }

  public void GetAll()
  {
    foreach (Item slot in this.mItems)
    {
      if (!(null == slot.Data))
      {
        // Each slot is checked as a whole: a slot that does not fully fit stays in the loot, and
        // later slots are still tried.
        if (!ManagerUI.GetPanel<PanelInventory>().CanAddItem(slot.Data.Type, slot.Count))
          Debug.LogError("Inventory full");
        else
        {
          ManagerUI.GetPanel<PanelInventory>().AddItem(slot.Data.Type, slot.Count);
          slot.SetEmpty();
        }
      }
    }
  }
}
