/*
 * Saves and restores the crafting panel's slot contents as a serializable list. PrepareToSave
 * records each filled slot by its sibling index, which matches its position in mItems because the
 * panel fills that list from the Slots children in order. It appends the recipe last with ID -1.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class CraftingPanelSave
{
	public static CraftingPanelSave Instance = new CraftingPanelSave();

	public List<ItemSlot> List;

	[System.Serializable]
	public struct ItemSlot
	{
		public int ID;
		public ItemType ItemType;
		public int Count;
	}

	public void PrepareToSave()
	{
		List<ItemSlot> slots = new List<ItemSlot>();
		foreach (Item item in ManagerUI.GetPanel<PanelCrafting>().mItems)
		{
			if (item.Data != null)
			{
				slots.Add(new ItemSlot() { ID = item.transform.GetSiblingIndex(), ItemType = item.Data.Type, Count = item.Count });
			}
		}

		Item recipeItem = ManagerUI.GetPanel<PanelCrafting>().GetRecipeItem();
		if (recipeItem.Data != null)
		{
			slots.Add(new ItemSlot() { ID = -1, ItemType = recipeItem.Data.Type, Count = recipeItem.Count });
		}

		List = slots;
	}


	public void SetLoadedCraftingPanel(List<ItemSlot> values)
	{
		for (int i = 0; i < values.Count; i++)
		{
			ItemSlot slot = values[i];
			if (slot.ID == -1)
				continue;

			Item item = ManagerUI.GetPanel<PanelCrafting>().mItems[values[i].ID];
			item.Set(Content.GetItemData(values[i].ItemType));
			item.Count = values[i].Count;
			item.RefreshCount();
		}

		if (values.Exists(x => x.ID == -1))
		{
			// The recipe type is read from the final entry, which matches the order PrepareToSave
			// writes.
			ManagerUI.GetPanel<PanelCrafting>().GetRecipeItem().Set(Content.GetItemData(values[values.Count - 1].ItemType));
		}

	}

}
