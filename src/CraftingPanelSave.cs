using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Save data for the crafting panel: one entry per filled ingredient slot, plus the recipe under ID
/// -1.
/// </summary>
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
		List<ItemSlot> l = new List<ItemSlot>();
		foreach (Item i in ManagerUI.GetPanel<PanelCrafting>().mItems)
		{
			if (i.Data != null)
			{
				// ID is the slot's sibling index, which is used to index mItems again when
				// loading.
				l.Add(new ItemSlot() { ID = i.transform.GetSiblingIndex(), ItemType = i.Data.Type, Count = i.Count });
			}
		}

		Item recip = ManagerUI.GetPanel<PanelCrafting>().GetRecipeItem();
		if (recip.Data != null)
		{
			// The recipe is added last, so on load it is always the final element in the list.
			l.Add(new ItemSlot() { ID = -1, ItemType = recip.Data.Type, Count = recip.Count });
		}

		List = l;
	}


	public void SetLoadedCraftingPanel(List<ItemSlot> values)
	{
		for (int i = 0; i < values.Count; i++)
		{
			ItemSlot item = values[i];
			if (item.ID == -1)
				continue;

			// Assumes each saved ID is still a valid index into mItems.
			Item it = ManagerUI.GetPanel<PanelCrafting>().mItems[values[i].ID];
			it.Set(Content.GetItemData(values[i].ItemType));
			it.Count = values[i].Count;
			it.RefreshCount();
		}

		if (values.Exists(x => x.ID == -1))
		{
			// Relies on the recipe entry being last, which PrepareToSave ensures; its saved count
			// is not restored.
			ManagerUI.GetPanel<PanelCrafting>().GetRecipeItem().Set(Content.GetItemData(values[values.Count - 1].ItemType));
		}

	}

}
