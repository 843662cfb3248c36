/*
 * Keeps the player's state in one static, serializable Instance and offers static helpers that
 * change or test it. The money helpers also refresh the top panel when the scene has one.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The player's saved state: progress, money, crafting skills (0-100 %), options, purchases and
/// hunting licences. The hunt on the first target of the map needs no purchase, so its licence is
/// owned from the start.
/// </summary>
[System.Serializable]
public class Player
{
    /// <summary>
    /// SaveManager replaces this outright on load, so a reference taken earlier keeps pointing at
    /// the old object.
    /// </summary>
    public static Player Instance = new Player();

    public int Mission;
    public int Gold = 100;
    public int Diamonds = 5;
    public int Alchemy;
    public int Farming;
    public int Crafting;
    public bool GoogleServicesEnabled = true;
    public bool AudioEnabled = true;
    public Language.Type LanguageType = Language.Type.EN;
    public bool IAPJewleryBought;
    public bool IAPLicencesBought;
    public bool IAPUnlockDragonFight;
    public bool IAPPanadinBought;
    public List<LicenseType> Licenses = new List<LicenseType> { LicenseType.PlagueHunter };

    public static string CurrentScene
    {
        get { return SceneManager.GetActiveScene().name; }
    }

    public static void AddGold(int count)
    {
        Instance.Gold += count;
        // Only the gold display is refreshed; AddDiamond refreshes only the diamonds.
        RefreshTop(true, false);
    }

    public static void AddDiamond(int count)
    {
        Instance.Diamonds += count;
        RefreshTop(false, true);
    }

    private static void RefreshTop(bool gold, bool diamonds)
    {
        PanelTop top = ManagerUI.GetPanel<PanelTop>();
        // In a scene without a PanelTop, only the value changes.
        if (top != null)
        {
            top.Refresh(gold, diamonds);
        }
    }

    public static void AddAlchemy(int count = 1)
    {
        // Capped at 100, e.g. 98 plus 5 gives 100; Crafting and Farming keep the same cap.
        Instance.Alchemy = Mathf.Min(Instance.Alchemy + count, 100);
    }

    public static void AddCrafting(int count = 1)
    {
        Instance.Crafting = Mathf.Min(Instance.Crafting + count, 100);
    }

    public static void AddFarming(int count = 1)
    {
        Instance.Farming = Mathf.Min(Instance.Farming + count, 100);
    }

    public static bool IsEnoughtGold(int count)
    {
        // Only tests the amount; nothing is subtracted, and having exactly the amount is enough.
        return Instance.Gold >= count;
    }

    public static bool IsEnoughtDiamond(int count)
    {
        return Instance.Diamonds >= count;
    }

    public static bool HasLicense(LicenseType type)
    {
        return Instance.Licenses.Contains(type);
    }

    public static void SetLicenseBought(LicenseType type)
    {
        // Buying a licence twice still leaves a single entry.
        if (!HasLicense(type))
        {
            Instance.Licenses.Add(type);
        }
    }
}
