/*
 * Manages the player's inventory grid, a fixed list of Item slots collected from the Items child
 * at Awake. AddItem tops up stacks below 20 before filling the first empty slot, and CanAddItem
 * checks that same capacity beforehand. Removal works either on the slot at the static
 * SelectedIndex or on the first slot of a type. Show pauses time outside the tutorial and the City
 * scene, and Hide restores it and raises CloseInventory once the fight is finished.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using System;

public class PanelInventory : Panel
{
  public event System.Action CloseInventory;

  /// <summary>
  /// Starts at -1. RemoveItem(ItemData) indexes mItems with it directly, so it has to point at a
  /// real slot before that call.
  /// </summary>
  public static int SelectedIndex = -1;
  [System.NonSerialized]
  public bool mOpened;
  [System.NonSerialized]
  public List<Item> mItems = new List<Item>();
  private Text mTitle;
  private Transform mItemHandler;
  private Panel mAdditional;

  public override void Awake()
  {
    base.Awake();
    this.mTitle = this.transform.Find("Title/Text").GetComponent<Text>();
    this.mTitle.text = Language.GetString(TranslateState.Inventory);
    this.mItemHandler = this.transform.Find("Items");
    // Slots are collected only once and in child order, so their list positions match the sibling
    // indices that InventorySave stores as IDs.
    if (this.mItems.Count == 0)
    {
      for (int index = 0; index < this.mItemHandler.childCount; ++index)
      {
        Item slot = this.mItemHandler.GetChild(index).GetComponent<Item>();
        this.mItems.Add(slot);
        slot.Slot = SlotType.None;
      }
    }
    this.SetPosition(new Vector2(0.0f, -30f));
  }

  public void Show(Panel additionalPanel, Vector2 position)
  {
    this.mAdditional = additionalPanel;
    this.SetPosition(position);
    this.gameObject.SetActive(true);
    this.mOpened = true;
  }

  
  public override void Show()
  {
    ManagerUI.SetBlackScreen(true, this.mRect);
    this.SetPosition(new Vector2(0.0f, -30f));
    this.gameObject.SetActive(true);
    this.mOpened = true;
    // Time stops only when no tutorial is active and the scene is not City. Hide always sets
    // timeScale back to 1.
    if (!Tutorial.Instance.IsActive && (Player.CurrentScene != "City"))
      Time.timeScale = 0.0f;
  }

  
  public override void Hide()
  {
    ManagerUI.SetBlackScreen(false, this.mRect);
    if (this.mAdditional != null)
    {
      this.mAdditional.Hide();
      this.mAdditional = null;
    }
    this.gameObject.SetActive(false);
    this.mOpened = false;
    // CloseInventory is raised only when the fight is finished.
    if (null != this.CloseInventory && Fight.instance.IsFinished)
      this.CloseInventory();
    Time.timeScale = 1f;
  }

  /// <summary>
  /// Unlike Hide, this leaves the black screen, the extra panel and timeScale unchanged, and it
  /// also hides the preview panel.
  /// </summary>
  public override void HideSilent()
  {
    ManagerUI.GetPanel<PanelPreview>().HideSilent();
    this.gameObject.SetActive(false);
    this.mOpened = false;
  }

  public void AddItem(ItemType item, int count = 1)
  {
    // Each unit is placed separately. For example, with count 2 and a stack at 19, the first unit
    // brings the stack to 20, so it no longer matches the search and the second unit goes to the
    // first empty slot. A unit with no open stack and no empty slot is not placed.
    for (int index = 0; index < count; ++index)
    {
      Item slot = this.mItems.Find(i =>
      {
        if (i.Data != null && i.Data.Type == item)
          return i.Count < 20;
        return false;
      });
      if (slot != null && slot.Data.Stackable)
      {
        slot.AddCount(1);
      }
      else
      {
        for (int i = 0; i < this.mItems.Count; ++i)
        {
          if (this.mItems[i].Data == null)
          {
            this.mItems[i].Set(Content.GetItemData(item), new int?());
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// True when all count units fit: room below 20 in that type's stacks when it is stackable, and
  /// empty slots.
  /// </summary>
  public bool CanAddItem(ItemType item, int count = 1)
  {
    // Capacity is counted in units: each empty slot holds 20 of a stackable type or 1 otherwise,
    // plus the free room in existing stacks of the same type. For example, stacks at 15 and 20
    // plus two empty slots give 5 + 0 + 40 = 45.
    bool stackable = Content.GetItemData(item).Stackable;
    int room = 0;
    foreach (Item i in this.mItems)
    {
      if (i.Data == null)
        room += stackable ? 20 : 1;
      else if (stackable && i.Data.Type == item)
        room += 20 - i.Count;
    }
    return room >= count;
  }

  public bool HasEmptySlots(int count)
  {
    return this.mItems.Where<Item>(x => x.Data == null).Count<Item>() >= count;
  }

  public void RemoveItem(ItemData item)
  {
    // Acts only when the selected slot holds this exact ItemData reference. It removes one unit,
    // or empties the slot if that was the last.
    if (this.mItems[SelectedIndex].Data != null && this.mItems[SelectedIndex].Data == item)
    {
      if (this.mItems[SelectedIndex].Count > 1)
        this.mItems[SelectedIndex].AddCount(-1);
      else
        this.mItems[SelectedIndex].SetEmpty();
    }
  }

  public void RemoveItem(ItemType type)
  {
    // Takes from the first slot of the type in list order, which is not necessarily the smallest
    // stack.
    Item slot = this.mItems.Find(i =>
    {
      if (i.Data != null)
        return i.Data.Type == type;
      return false;
    });
    if (slot != null)
    {
      if (slot.Count > 1)
        slot.AddCount(-1);
      else
        slot.SetEmpty();
    }
  }

  public int GetItemID(Item item)
  {
    // Returns -1 when the item is not one of the inventory slots.
    for (int index = 0; index < this.mItems.Count; ++index)
    {
      if (this.mItems[index] == item)
        return index;
    }
    return -1;
  }

  public void LockUseAllItemsOfType(ItemType type)
  {
    // Every slot of the type gets the same IsCooldown value, so all its stacks lock and unlock
    // together.
    foreach (Item slot in this.mItems.FindAll(x => x.Data != null && x.Data.Type == type))
      slot.IsCooldown = true;
  }

  public void UnlockUseAllItemsOfType(ItemType type)
  {
    foreach (Item slot in this.mItems.FindAll(x => x.Data != null && x.Data.Type == type))
      slot.IsCooldown = false;
  }

  /// <summary>
  /// Closes the panel like HideSilent, leaving the black screen, timeScale and CloseInventory
  /// untouched, but unlike HideSilent it does not hide the preview panel.
  /// </summary>
  public void onEnd()
  {
    this.mOpened = false;
    this.gameObject.SetActive(false);
  }
}
