/*
 * Saves and restores the alchemy panel's contents. PrepareToSave turns each filled ingredient
 * slot, plus the recipe slot tagged with ID -1, into a serializable ItemSlot list.
 * SetLoadedAlchemyPanel puts those types and counts back into the panel.
 */
using System.Collections.Generic;

[System.Serializable]
public class AlchemyPanelSave {
  [System.Serializable]
  public struct ItemSlot {
    public int ID;
    public ItemType ItemType;
    public int Count;
  }

  public static AlchemyPanelSave Instance = new AlchemyPanelSave();
  
  public List<ItemSlot> List;

  public void PrepareToSave() {
    List<AlchemyPanelSave.ItemSlot> slots = new List<AlchemyPanelSave.ItemSlot>();
    foreach (Item item in ManagerUI.GetPanel<PanelAlchemy>().mItems) {
      if (item.Data == null)
        continue;
      // ID is the slot's sibling index, and loading reuses it as an index into mItems, so both
      // must follow the same order.
      slots.Add(new ItemSlot {ID = item.transform.GetSiblingIndex(), ItemType = item.Data.Type, Count = item.Count});
    }

    Item recipeItem = ManagerUI.GetPanel<PanelAlchemy>().GetRecipeItem();
    if (recipeItem.Data != null)
      slots.Add(new ItemSlot {ID = -1, ItemType = recipeItem.Data.Type, Count = recipeItem.Count});
    
    List = slots;
  }

  public void SetLoadedAlchemyPanel(List<ItemSlot> values) {
    for (int i = 0; i < values.Count; i++) {
      ItemSlot slot = values[i];
      if (slot.ID == -1)
        continue;
      var item = ManagerUI.GetPanel<PanelAlchemy>().mItems[values[i].ID];
      item.Set(Content.GetItemData(values[i].ItemType));
      item.Count = values[i].Count;
      item.RefreshCount();
    }
    
    // The recipe entry is read from the last element, which matches PrepareToSave adding it after
    // every ingredient slot.
    if (values.Exists(x => x.ID == -1))
      ManagerUI.GetPanel<PanelAlchemy>().GetRecipeItem().Set(Content.GetItemData(values[values.Count - 1].ItemType));
  }
}
