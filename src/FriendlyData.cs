using System;
using System.Collections.Generic;

/// <summary>
/// The merchants of the city: the question each one asks and the items its shop shows; the
/// banker has no shop and keeps the warehouse instead.
/// </summary>
public class FriendlyData
{
    public enum NPCType
    {
        Farmer,
        Alchemist,
        Blacksmith,
        Tradesman,
        Banker
    }

    public static List<FriendlyData> mData = new List<FriendlyData>();

    public NPCType Type;
    public TranslateState Question;
    public Predicate<ItemData> Sells;

    public static void Init()
    {
        if (mData.Count > 0) return;

        mData.Add(new FriendlyData { Type = NPCType.Farmer, Question = TranslateState.DialogueFarmer, Sells = i => i.VisibleInFarmShop });
        mData.Add(new FriendlyData { Type = NPCType.Alchemist, Question = TranslateState.DialogueAlchemist, Sells = i => i.VisibleInAlchemyShop });
        mData.Add(new FriendlyData { Type = NPCType.Blacksmith, Question = TranslateState.DialogueCrafting, Sells = i => i.VisibleInCraftShop });
        mData.Add(new FriendlyData { Type = NPCType.Tradesman, Question = TranslateState.DialogueGrim, Sells = i => i.VisibleInItemShop });
        mData.Add(new FriendlyData { Type = NPCType.Banker, Question = TranslateState.DialogueWarehouse });
    }

    public static FriendlyData Get(NPCType type)
    {
        return mData.Find(d => d.Type == type);
    }
}
