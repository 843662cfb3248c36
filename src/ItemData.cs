/*
 * A serializable record for one item, filled in through the Inspector; the tooltips describe the
 * requirements, prices, shop visibility, translation keys and target slot. The copy constructor
 * copies every field one by one. All the fields are ints, bools or enums, so a copy does not share
 * any state with its source.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class ItemData
{
    /// <summary>
    /// This and the other Req fields are the minimum level and skill values listed for the item;
    /// this record only stores them.
    /// </summary>
    [Tooltip("Wymagany poziom.")]
    public int ReqLevel;
    [Tooltip("Cena w walucie złota.")]
    public int PriceGold = 1;
    [Tooltip("Cena w walucie diament.")]
    public int PriceDiamonds = 0;
    [Tooltip("Wymagany skill farmingu.")]
    public int ReqFarming;
    [Tooltip("Wymagany skill alchemii.")]
    public int ReqAlchemy;
    [Tooltip("Wymagany skill rzemiosła.")]
    public int ReqCrafting;
    /// <summary>
    /// The Stackable, Usable and Visible flags default to false unless they are set on the asset.
    /// </summary>
    [Tooltip("Czy składane na kupke w plecaku?")]
    public bool Stackable = false;
    [Tooltip("Czy przedmiot posiada przycisk użycia?")]
    public bool Usable;
    [Tooltip("Mozliwosc uzycia tylko podczas walki?")]
    public bool UsableInFightMode;
    [Tooltip("Czy to przedmiot dla postaci z parametrami?")]
    public bool CharacterParameters;
    [Tooltip("Czy widoczny jest w sklepie?")]
    public bool VisibleInItemShop;
    [Tooltip("Czy widoczny jest u kupca na farmie?")]
    public bool VisibleInFarmShop;
    [Tooltip("Czy widoczny jest u kupca alchemika?")]
    public bool VisibleInAlchemyShop;
    [Tooltip("Czy widoczny jest u kupca rzemieślnika?")]
    public bool VisibleInCraftShop;
    /// <summary>
    /// Type, the translation keys and Slot default to None, which marks a value that has not been
    /// set.
    /// </summary>
    [Tooltip("Typ obiektu.")]
    public ItemType Type = ItemType.None;
    [Tooltip("Typ klasy.")]
    public HeroClassUseItemGroupType HeroUseClassType = HeroClassUseItemGroupType.None;
    [Tooltip("ID tłumaczenia nazwy.")]
    public TranslateState Name = TranslateState.None;
    [Tooltip("ID tłumaczenia typu.")]
    public TranslateState TypeName = TranslateState.None;
    [Tooltip("ID tłumaczenia użycia.")]
    public TranslateState Use = TranslateState.None;
    [Tooltip("Slot do którego może być przeciągniety przedmiot.")]
    public SlotType Slot = SlotType.None;
    /// <summary>
    /// The stat bonuses below have no tooltips and default to 0.
    /// </summary>
    public int AttackPower = 0;
    public int MagicPower = 0;
    public int Strength = 0;
    public int Magic = 0;
    public int Vitality = 0;
    public int HitChance = 0;
    public int CritChance = 0;
    public int PhysicProtection = 0;
    public int FireProtection = 0;
    public int IceProtection = 0;

    /// <summary>
    /// Keeps the field defaults, so a new item costs 1 gold and 0 diamonds and every bonus is 0.
    /// </summary>
    public ItemData() { }

    /// <summary>
    /// A field added to this class must also be copied here, or copies will keep its default value.
    /// A null clone throws a NullReferenceException on its first read.
    /// </summary>
    public ItemData(ItemData clone)
    {
        ReqLevel = clone.ReqLevel;
        PriceGold = clone.PriceGold;
        PriceDiamonds = clone.PriceDiamonds;
        ReqFarming = clone.ReqFarming;
        ReqAlchemy = clone.ReqAlchemy;
        ReqCrafting = clone.ReqCrafting;
        Type = clone.Type;
        HeroUseClassType = clone.HeroUseClassType;
        Name = clone.Name;
        TypeName = clone.TypeName;
        Use = clone.Use;
        Stackable = clone.Stackable;
        Usable = clone.Usable;
        UsableInFightMode = clone.UsableInFightMode;
        Slot = clone.Slot;
        CharacterParameters = clone.CharacterParameters;
        VisibleInItemShop = clone.VisibleInItemShop;
        VisibleInFarmShop = clone.VisibleInFarmShop;
        VisibleInAlchemyShop = clone.VisibleInAlchemyShop;
        VisibleInCraftShop = clone.VisibleInCraftShop;
        AttackPower = clone.AttackPower;
        MagicPower = clone.MagicPower;
        Strength = clone.Strength;
        Magic = clone.Magic;
        Vitality = clone.Vitality;
        HitChance = clone.HitChance;
        CritChance = clone.CritChance;
        PhysicProtection = clone.PhysicProtection;
        FireProtection = clone.FireProtection;
        IceProtection = clone.IceProtection;
    }
}
