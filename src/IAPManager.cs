/*
 * Grants purchase rewards. Each public method applies one purchase's rewards to the player, a hero
 * or the inventory. Where it does so, it refreshes the locks in PanelIAP. Each method ends by
 * dispatching RequestSaveData.
 */
using UnityEngine;

public class IAPManager : MonoBehaviour
{
    public void AddDiamondAndGold()
    {
        Player.AddGold(1000);
        Player.AddDiamond(30);
        GameEventManager.Dispatch(GameEventManager.Event.RequestSaveData);
    }

    public void AddSpecialJewellery()
    {
        // The necklace and the ring need two free slots. If there are not two, only the
        // inventory-full message is shown and nothing is granted, but a save is still requested.
        if(!ManagerUI.GetPanel<PanelInventory>().HasEmptySlots(2))
        {
            ManagerUI.GetPanel<PanelInfo>().Set(Language.GetString(TranslateState.InventoryIsFull));
            ManagerUI.GetPanel<PanelInfo>().Show();
        }
        else
        {
            ManagerUI.GetPanel<PanelInventory>().AddItem(ItemType.IAPNeck, 1);
            ManagerUI.GetPanel<PanelInventory>().AddItem(ItemType.IAPRing, 1);
            // The bought flag is set only in the branch where both items were added.
            Player.Instance.IAPJewleryBought = true;
            ManagerUI.GetPanel<PanelIAP>().UpdateLockBoughtIAP();
        }
        GameEventManager.Dispatch(GameEventManager.Event.RequestSaveData);
    }

    public void AddSkills()
    {
        Player.AddFarming(10);
        Player.AddAlchemy(10);
        Player.AddCrafting(10);
        ManagerUI.GetPanel<PanelIAP>().UpdateLockBoughtIAP();
        GameEventManager.Dispatch(GameEventManager.Event.RequestSaveData);
    }

    public void UnlockAllLicences()
    {
        // This unlocks the five hunter licence types one by one.
        Player.SetLicenseBought(LicenseType.BlackGoblinHunter);
        Player.SetLicenseBought(LicenseType.DeathHunter);
        Player.SetLicenseBought(LicenseType.DemonHunter);
        Player.SetLicenseBought(LicenseType.PlagueHunter);
        Player.SetLicenseBought(LicenseType.SkeletonHunter);
        Player.Instance.IAPLicencesBought = true;
        ManagerUI.GetPanel<PanelIAP>().UpdateLockBoughtIAP();
        GameEventManager.Dispatch(GameEventManager.Event.RequestSaveData);
    }

    public void UnlockDragonNoAdsFight()
    {
        Player.Instance.IAPUnlockDragonFight = true;
        ManagerUI.GetPanel<PanelIAP>().UpdateLockBoughtIAP();
        GameEventManager.Dispatch(GameEventManager.Event.RequestSaveData);
    }

    public void UnlockPaladin()
    {
        // Hero.Get returns null for an unknown type, so the Durak hero must already be in
        // HeroesList.
        Hero.Get(HeroType.Durak).Bought = true;
        Player.Instance.IAPPanadinBought = true;
        ManagerUI.GetPanel<PanelIAP>().UpdateLockBoughtIAP();
        GameEventManager.Dispatch(GameEventManager.Event.RequestSaveData);
    }
}
