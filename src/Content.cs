using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads the game data from Resources once and hands out prefabs, icons and item definitions.
/// </summary>
public static class Content
{
    public static ItemDataList Items;
    public static GameDataScriptable.SingleMissionData[] MissionData;
    public static HuntingDataList HuntingData;
    public static DropData DropData;
    public static ItemCombinationDataList CombinationsAlchemy;
    public static ItemCombinationDataList CombinationsCrafting;
    public static Material MaterialGrayscale;
    public static Material DefaultMaterialUI;

    public static void Init()
    {
        if (Items != null) return;

        Items = Resources.Load<ItemDataList>("Data/Items");
        MissionData = Resources.LoadAll<GameDataScriptable.SingleMissionData>("Data/Missions");
        HuntingData = Resources.Load<HuntingDataList>("Data/Hunting");
        DropData = Resources.Load<DropData>("Data/Drops");
        CombinationsAlchemy = Resources.Load<ItemCombinationDataList>("Data/CombinationsAlchemy");
        CombinationsCrafting = Resources.Load<ItemCombinationDataList>("Data/CombinationsCrafting");
        MaterialGrayscale = Resources.Load<Material>("Materials/Grayscale");
        DefaultMaterialUI = Resources.Load<Material>("Materials/DefaultUI");
    }

    public static GameObject GetObject(string path)
    {
        return Resources.Load<GameObject>("Objects/" + path);
    }

    public static T Get<T>(string path) where T : Object
    {
        return Resources.Load<T>(path);
    }

    public static Sprite GetIcon(string name)
    {
        return Get<Sprite>("Icons/" + name);
    }

    /// <summary>
    /// Gives a copy of the item's definition, or null for an item that has none.
    /// </summary>
    public static ItemData GetItemData(ItemType type)
    {
        ItemData data = Items.Data.Find(i => i.Type == type);
        return data != null ? new ItemData(data) : null;
    }

    /// <summary>
    /// The alchemy or crafting combination made from a recipe book.
    /// </summary>
    public static ItemCombinationData GetCombinationItem(ItemType recipe)
    {
        return CombinationsAlchemy.List.Find(i => i.Recipe == recipe) ?? CombinationsCrafting.List.Find(i => i.Recipe == recipe);
    }
}

[System.Serializable]
public class CombinationItem
{
    public ItemType Type;
}

/// <summary>
/// A recipe book, the ingredients it needs on the bench and the item it makes.
/// </summary>
[System.Serializable]
public class ItemCombinationData
{
    public ItemType Recipe;
    public ItemType ResultItem;
    public CombinationItem[] CombinationItem;
}

[CreateAssetMenu()]
public class ItemCombinationDataList : ScriptableObject
{
    public List<ItemCombinationData> List = new List<ItemCombinationData>();
}

[System.Serializable]
public class ItemDrop
{
    public ItemType ItemType;
    public int DropChance;
}

[System.Serializable]
public class EnemyDrop
{
    public EnemyType Enemy;
    public List<ItemDrop> Items = new List<ItemDrop>();
}

/// <summary>
/// What each enemy type can leave behind, with a chance in percent.
/// </summary>
[CreateAssetMenu()]
public class DropData : ScriptableObject
{
    public List<EnemyDrop> Drops = new List<EnemyDrop>();

    public List<ItemDrop> GetItems(EnemyType type)
    {
        EnemyDrop drop = Drops.Find(d => d.Enemy == type);
        return drop != null ? drop.Items : new List<ItemDrop>();
    }
}

/// <summary>
/// One hunting target of the world map.
/// </summary>
[System.Serializable]
public class HuntingData
{
    public EnemyType Type;
    public LicenseType LicenseType;
    public TranslateState Description;
    public MapType MapType;
    public Sprite Icon;
    public int LicensePrice;
}

[CreateAssetMenu()]
public class HuntingDataList : ScriptableObject
{
    public List<HuntingData> Data = new List<HuntingData>();
}
