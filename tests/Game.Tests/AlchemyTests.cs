/*
 * Drives the alchemy cauldron and the anvil through the interface as a player would, by dragging
 * or double-clicking items into bench slots and then pressing the bench's button. The helpers
 * build hierarchy paths to inventory and bench slots, and OpenCauldron prepares a fresh game with
 * the recipe already placed. Each test then checks the Cook button's state, the timed cook, the
 * result panel, the skill counters, and that bench contents persist through a save and a restart.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AlchemyTests
{
    private const string Alchemy = "CanvasInterface/PanelAlchemy/";

    /// <summary>
    /// Builds the path of inventory slot i, where slot 0 has no suffix and later slots follow the
    /// scene's " (i)" naming, so Inv(0) is ".../Item" and Inv(2) is ".../Item (2)".
    /// </summary>
    private static string Inv(int i)
    {
        return "CanvasInterface/PanelInventory/Items/Item" + (i > 0 ? " (" + i + ")" : "");
    }

    /// <summary>
    /// Builds a slot path the same way, but for the named bench panel, which lets one helper serve
    /// both PanelAlchemy and PanelCrafting.
    /// </summary>
    private static string Slot(string bench, int i)
    {
        return "CanvasInterface/" + bench + "/Slots/Slot" + (i > 0 ? " (" + i + ")" : "");
    }

    private static void Drag(string from, string to)
    {
        // Resolves both paths before the drag, so a path that doesn't exist fails inside
        // Start.Find rather than in the drag.
        Engine.Drag(Start.Find(from), Start.Find(to));
    }

    /// <summary>
    /// Opens the cauldron with the recipe and, in the inventory's first slots, the given ingredients.
    /// </summary>
    private static void OpenCauldron(params ItemType[] items)
    {
        Start.NewGame();
        // The book goes in first so it lands in inventory slot 0, and the drag below moves it from
        // there into the Recipe slot; the ingredients follow in later slots.
        Start.Panel<PanelInventory>().AddItem(ItemType.SmallHealthPotionBook);
        foreach (ItemType item in items)
        {
            Start.Panel<PanelInventory>().AddItem(item);
        }
        Start.Click("AlchemyCauldron");
        Drag(Inv(0), Alchemy + "Recipe");
    }

    private static bool CookEnabled()
    {
        return Start.Find(Alchemy + "ButtonCook").GetComponent<Button>().interactable;
    }

    [Fact]
    public void CookingAPotionFromItsRecipeAndIngredients()
    {
        // Equal ingredients stack, so the three HealPlants share inventory slot 1 and the Heart
        // sits in slot 2.
        OpenCauldron(ItemType.HealPlant, ItemType.HealPlant, ItemType.HealPlant, ItemType.Heart);
        for (int i = 0; i < 3; i++)
        {
            // Each drag from the stack moves a single plant, so three drags fill bench slots 0 to
            // 2.
            Drag(Inv(1), Slot("PanelAlchemy", i));
        }
        // Cook stays disabled until the recipe's fourth ingredient, the Heart, is in place.
        Assert.False(CookEnabled());
        Drag(Inv(2), Slot("PanelAlchemy", 3));
        Assert.True(CookEnabled());

        Start.Click(Alchemy + "ButtonCook");
        Engine.Run(1.5f);
        // After 1.5 seconds the bar should be near half, between 40 and 60 percent, so the cook is
        // still running when Close is tapped below.
        Assert.InRange(int.Parse(Start.Find(Alchemy + "SliderTime/Percent").GetComponent<Text>().text.TrimEnd('%')), 40, 60);
        Assert.NotNull(GameObject.Find("CanvasInterface/BlockScreen"));
        // The block screen takes the tap: the cook goes on.
        Start.Click(Alchemy + "ButtonClose");
        Engine.Run(2);
        Assert.Null(GameObject.Find("CanvasInterface/BlockScreen"));
        // A finished cook uses up every ingredient slot.
        Assert.All(Start.Panel<PanelAlchemy>().mItems, x => Assert.Null(x.Data));
        Assert.Equal(ItemType.SmallHealthPotion, Start.Find("CanvasInterface/PanelInfo/Item").GetComponent<Item>().Data.Type);

        // Ok moves the shown result into the inventory and raises the alchemy skill from 0 to 1.
        Start.Click("CanvasInterface/PanelInfo/Ok");
        Assert.Contains(Start.Panel<PanelInventory>().mItems, x => x.Data != null && x.Data.Type == ItemType.SmallHealthPotion);
        Assert.Equal(1, Player.Instance.Alchemy);
    }

    [Fact]
    public void AMissingIngredientKeepsCookDisabledAndCloseGivesTheIngredientsBack()
    {
        OpenCauldron(ItemType.HealPlant, ItemType.HealPlant, ItemType.HealPlant);
        for (int i = 0; i < 3; i++)
        {
            Drag(Inv(1), Slot("PanelAlchemy", i));
        }
        Assert.False(CookEnabled());

        Start.Click(Alchemy + "ButtonClose");
        // The book left inventory slot 0, so the three returned plants stack there again.
        Assert.Equal(ItemType.HealPlant, Start.Panel<PanelInventory>().mItems[0].Data.Type);
        Assert.Equal(3, Start.Panel<PanelInventory>().mItems[0].Count);
        Assert.All(Start.Panel<PanelAlchemy>().mItems, x => Assert.Null(x.Data));
    }

    [Fact]
    public void AFullInventoryGetsInventoryIsFull()
    {
        OpenCauldron(ItemType.HealPlant, ItemType.HealPlant, ItemType.HealPlant, ItemType.Heart);
        for (int i = 0; i < 4; i++)
        {
            // Slots 0 to 2 take plants from inventory slot 1, and slot 3 takes the Heart from
            // inventory slot 2.
            Drag(Inv(i < 3 ? 1 : 2), Slot("PanelAlchemy", i));
        }
        // Twenty unstackable rings take every inventory slot, since the book and both ingredient
        // stacks have already left theirs, so the result has nowhere to go.
        Start.Panel<PanelInventory>().AddItem(ItemType.RingOfStrength, 20);

        Start.Click(Alchemy + "ButtonCook");
        Assert.Equal(Language.GetString(TranslateState.InventoryIsFull), Start.Find("CanvasInterface/PanelInfo/Info").GetComponent<Text>().text);
        // The refusal keeps the ingredients on the bench.
        Assert.Equal(ItemType.Heart, Start.Panel<PanelAlchemy>().mItems[3].Data.Type);
    }

    [Fact]
    public void CraftingAnItemFromItemsDoubleClickedIn()
    {
        Start.NewGame();
        PanelInventory inventory = Start.Panel<PanelInventory>();
        inventory.AddItem(ItemType.LightShoesBook);
        inventory.AddItem(ItemType.CraftLeather, 3);
        inventory.AddItem(ItemType.Ribbon);
        Start.Click("Anvil");
        // Slot 0 holds the book, slot 1 the three leathers (one moves per double-click) and slot 2
        // the ribbon; the half-second pause keeps one pair of clicks from running into the next.
        foreach (int i in new[] { 0, 1, 1, 1, 2 })
        {
            Start.Click(Inv(i));
            Start.Click(Inv(i));
            Engine.Run(0.5f);
        }
        Assert.Equal(ItemType.LightShoesBook, Start.Panel<PanelCrafting>().GetRecipeItem().Data.Type);

        Start.Click("CanvasInterface/PanelCrafting/ButtonCraft");
        Engine.Run(3.5f);
        Start.Click("CanvasInterface/PanelInfo/Ok");
        // The result goes to slot 0, the first free slot, once Ok is pressed.
        Assert.Equal(ItemType.LightShoes, inventory.mItems[0].Data.Type);
        Assert.Equal(1, Player.Instance.Crafting);
    }

    [Fact]
    public void TheBenchesSlotsSurviveASave()
    {
        OpenCauldron(ItemType.Heart);
        Drag(Inv(1), Slot("PanelAlchemy", 2));
        // With slots 0 and 1 emptied by the drags, the ribbon lands in slot 0, which the next drag
        // moves to the anvil.
        Start.Panel<PanelInventory>().AddItem(ItemType.Ribbon);
        Start.Click("Anvil");
        Drag(Inv(0), Slot("PanelCrafting", 1));
        // Fires the same save request the game sends, so Restart reloads what was written.
        GameEventManager.Dispatch(GameEventManager.Event.RequestSaveData);

        Start.Restart();

        Assert.Equal(ItemType.SmallHealthPotionBook, Start.Panel<PanelAlchemy>().GetRecipeItem().Data.Type);
        Assert.Equal(ItemType.Heart, Start.Panel<PanelAlchemy>().mItems[2].Data.Type);
        Assert.Equal(ItemType.Ribbon, Start.Panel<PanelCrafting>().mItems[1].Data.Type);
    }
}
