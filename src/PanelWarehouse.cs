/*
 * WarehouseSave is the serializable snapshot of the warehouse. PrepareToSave records each
 * non-empty slot's position, item type and count, and SetLoadedWarehouse writes those entries back
 * into the same slots by index. PanelWarehouse gathers its slot Items in Awake in child order,
 * which is what keeps saved positions and list indices aligned. Showing the warehouse also opens
 * the inventory beside it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class WarehouseSave
{
    public List<ItemSlot> List;

    [System.Serializable]
    public struct ItemSlot
    {
        /// <summary>
        /// This is the slot's sibling index under "Items". It equals the slot's index in mItems
        /// because Awake adds the slots in child order.
        /// </summary>
        public int ID;
        public ItemType ItemType;
        public int Count;
    }

    /// <summary>
    /// A single shared snapshot, refreshed in place by PrepareToSave.
    /// </summary>
    public static WarehouseSave Instance = new WarehouseSave();

    public WarehouseSave()
    {
    }

    public void PrepareToSave()
    {
        List<ItemSlot> items = new List<ItemSlot>();
        // Empty slots, whose Data is null, are not saved.
        foreach (var item in ManagerUI.GetPanel<PanelWarehouse>().mItems.Where(x => x.Data != null))
        {
            items.Add(new ItemSlot { ID = item.transform.GetSiblingIndex(), ItemType = item.Data.Type, Count = item.Count });
        }

        List = items;
    }

    public void SetLoadedWarehouse(List<ItemSlot> values)
    {
        for (int i = 0; i < values.Count; i++)
        {
            // ID indexes mItems directly, so every saved ID must be below the slot count. Slots
            // with no entry are left as they are.
            Item item = ManagerUI.GetPanel<PanelWarehouse>().mItems[values[i].ID];
            item.Set(Content.GetItemData(values[i].ItemType));
            item.Count = values[i].Count;
            item.RefreshCount();
        }
    }
}

public class PanelWarehouse : Panel
{
    [System.NonSerialized]
    public List<Item> mItems = new List<Item>();

    public override void Awake()
    {
        base.Awake();
        // Filled only when empty, so a second Awake does not add the slots twice.
        if (mItems.Count == 0)
        {
            for (int i = 0; i < transform.Find("Items").childCount; i++)
            {
                Item item = transform.Find("Items").GetChild(i).GetComponent<Item>();
                mItems.Add(item);
                item.Slot = SlotType.None;
            }
        }
    }

    public override void Start()
    {
        base.Start();
        transform.Find("Title/Text").GetComponent<Text>().text = Language.GetString(TranslateState.Warehouse);
    }

    public override void Show()
    {
        base.Show();
        // The warehouse sits at x -280 and the inventory opens at +280, placing the two side by
        // side at the same height.
        SetPosition(new Vector2(-280, -30));
        ManagerUI.GetPanel<PanelInventory>().Show(this, new Vector2(280, -30));
    }
}
