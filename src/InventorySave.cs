/*
 * Converts the inventory panel's slots to and from a serializable list of slot records.
 * PrepareInventoryToSave snapshots each filled slot into List, and SetLoadedInventory writes
 * records back into the panel's slots by position.
 */
using System.Collections.Generic;

[System.Serializable]
public class InventorySave
{
  public static InventorySave Instance = new InventorySave();

  [System.Serializable]
  public struct ItemSlot
  {
    /// <summary>
    /// This is the slot's sibling index under its parent, used on load as an index into the panel's
    /// mItems.
    /// </summary>
    public int ID;
    public ItemType ItemType;
    public int Count;
  }

  public List<InventorySave.ItemSlot> List;

  public void PrepareInventoryToSave()
  {
    List<InventorySave.ItemSlot> itemSlotList = new List<InventorySave.ItemSlot>();
    foreach (Item item in ManagerUI.GetPanel<PanelInventory>().mItems)
    {
      if (null != item.Data)
      {
        itemSlotList.Add(new InventorySave.ItemSlot()
        {
          ID = item.transform.GetSiblingIndex(),
          ItemType = item.Data.Type,
          Count = item.Count
        });
      }
    }
    this.List = itemSlotList;
  }

  public void SetLoadedInventory(List<InventorySave.ItemSlot> values)
  {
    for (int index = 0; index < values.Count; ++index)
    {
      // Each saved ID must be within mItems, and slots with no record keep their current contents.
      Item item = ManagerUI.GetPanel<PanelInventory>().mItems[values[index].ID];
      item.Set(Content.GetItemData(values[index].ItemType));
      item.Count = values[index].Count;
      item.RefreshCount();
    }
  }
}
