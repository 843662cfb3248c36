/// <summary>
/// What Use does with an item from the inventory; the used item leaves the inventory (seeds when
/// they are planted).
/// </summary>
public static class ItemAction
{
    public static void Use(ItemData data)
    {
        if (data.Use == TranslateState.FarmingUse)
        {
            // The seeds wait in the player's hand for a free field of the farm; they leave the
            // inventory when they are planted.
            Farm.mSelectedSeeds = data;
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
