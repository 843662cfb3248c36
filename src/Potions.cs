/*
 * Applies a potion's effect by item type, then removes the item from the inventory panel. The
 * static entry point dispatches to per-potion methods on one shared instance. The health potions
 * heal the fight's selected hero by a fraction of that hero's maximum health. The other potions
 * only write a log message or do nothing.
 */
using UnityEngine;

public class Potions
{
    private static Potions _instance = new Potions();

    public static void Use(ItemType type)
    {
        switch (type)
        {
            case ItemType.FireProtectionPotion: _instance.UseFireProtectionPotion(); break;
            case ItemType.IceProtectionPotion: _instance.UseIceProtectionPotion(); break;
            case ItemType.LargeHealthPotion: _instance.UseLargeHealthPotion(); break;
            case ItemType.LargeManaPotion: _instance.UseLargeManaPotion(); break;
            case ItemType.PhysicProtectionPotion: _instance.UsePhysicProtectionPotion(); break;
            case ItemType.PoisonPotion: _instance.UsePoisonPotion(); break;
            case ItemType.SmallHealthPotion: _instance.UseSmallHealthPotion(); break;
            case ItemType.SmallManaPotion: _instance.UseSmallManaPotion(); break;
        }

        // Runs after the switch for any type, even one with no case, so the item is removed
        // whether or not an effect was applied.
        ManagerUI.GetPanel<PanelInventory>().RemoveItem(type);
    }

    void UseFireProtectionPotion()
    {
        Debug.Log("UseFireProtectionPotion");
    }

    void UseIceProtectionPotion()
    {
        Debug.Log("UseIceProtectionPotion");
    }

    void UseLargeHealthPotion()
    {
        // Heals a quarter of max health, e.g. a max of 200 adds 50; the small potion uses 15%,
        // adding 30.
        Fight.SelectedHero.AddHealth(Fight.SelectedHero.mCharacterBar.mHealth.maxValue * 0.25f);
    }

    void UseLargeManaPotion()
    {
    }

    void UsePhysicProtectionPotion()
    {
        Debug.Log("UsePhysicProtectionPotion");
    }

    void UsePoisonPotion()
    {
        Debug.Log("UsePoisonPotion");
    }

    void UseSmallHealthPotion()
    {
        Fight.SelectedHero.AddHealth(Fight.SelectedHero.mCharacterBar.mHealth.maxValue * 0.15f);
    }

    void UseSmallManaPotion()
    {
    }
}
