/// <summary>
/// What Use does with an item from the inventory; the used item leaves the inventory.
/// </summary>
public static class ItemAction
{
    public static void Use(ItemData data)
    {
        if (data.Use == TranslateState.FarmingUse)
        {
            // The seeds wait in the player's hand for a free field of the farm.
            Farm.mSelectedSeeds = data;
            ManagerUI.GetPanel<PanelInventory>().RemoveItem(data.Type);
        }
        else if (data.Type == ItemType.DiamondPlayer)
        {
            Player.AddDiamond(1);
            ManagerUI.GetPanel<PanelInventory>().RemoveItem(data.Type);
        }
        else
        {
            Potions.Use(data.Type);
        }
    }
}
