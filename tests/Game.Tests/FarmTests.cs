/*
 * Tests farming through the inventory's preview: Use selects a seed, a tap on a field plants it,
 * and later taps harvest it once it has grown. A seed needing more farming skill than the player
 * has can't be used.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FarmTests
{
    /// <summary>
    /// Opens the inventory, taps the given slot and presses Use in its preview, which selects that
    /// seed for the next field tap.
    /// </summary>
    private static void Use(string item)
    {
        Start.Click("CanvasInterface/PanelMain/Inventory");
        Start.Click("CanvasInterface/PanelInventory/Items/" + item);
        Start.Click("CanvasInterface/PanelPreview/ButtonsHolder/UseButton");
    }

    [Fact]
    public void SeedsArePlantedGrowAndAreHarvestedWhenReadyAndFarmingRises()
    {
        Start.NewGame();
        PanelInventory inventory = Start.Panel<PanelInventory>();
        // The pumpkins stack in slot 0 and the HealPlant takes slot 1.
        inventory.AddItem(ItemType.Pumpkin, 2);
        inventory.AddItem(ItemType.HealPlant);
        // A second seed chosen before planting takes the first one's place; the first stays.
        Use("Item");
        Use("Item (1)");
        Assert.Equal(2, inventory.mItems[0].Count);
        // Planting takes the selected HealPlant from slot 1 and clears the selection; the pumpkins
        // aren't touched.
        Start.Click("Farm/Field1");
        Assert.Null(Farm.mSelectedSeeds);
        Assert.Null(inventory.mItems[1].Data);
        Assert.Equal(2, inventory.mItems[0].Count);
        Engine.Run(10);
        // At 10 seconds the field isn't ready, so the tap harvests nothing.
        Start.Click("Farm/Field1");
        Assert.Null(inventory.mItems[1].Data);
        Engine.Run(10);
        Start.Click("Farm/Field1");
        // At 20 seconds the harvest yields three plants into the slot the seed left, and farming
        // rises from 0 to 1.
        Assert.Equal(ItemType.HealPlant, inventory.mItems[1].Data.Type);
        Assert.Equal(3, inventory.mItems[1].Count);
        Assert.Equal(1, Player.Instance.Farming);
    }

    [Fact]
    public void SeedsAboveTheFarmingSkillCannotBeUsed()
    {
        Start.NewGame();
        Start.Panel<PanelInventory>().AddItem(ItemType.Ginseng);
        Start.Click("CanvasInterface/PanelMain/Inventory");
        Start.Click("CanvasInterface/PanelInventory/Items/Item");
        Assert.False(Start.Find("CanvasInterface/PanelPreview/ButtonsHolder/UseButton").GetComponent<Button>().interactable);
    }
}
