using UnityEngine;
using Xunit;

public class FarmTests
{
    [Fact]
    public void SeedsArePlantedGrowAndAreHarvestedWhenReadyAndFarmingRises()
    {
        Start.NewGame();
        Start.Panel<PanelInventory>().AddItem(ItemType.Pumpkin, 2);
        Start.Click("CanvasInterface/PanelMain/Inventory");
        Start.Click("CanvasInterface/PanelInventory/Items/Item");
        Start.Click("CanvasInterface/PanelPreview/ButtonsHolder/UseButton");
        Item slot = Start.Panel<PanelInventory>().mItems[0];
        Assert.Equal(1, slot.Count);
        Start.Click("Farm/Field1");
        Assert.Null(Farm.mSelectedSeeds);
        Engine.Run(10);
        Start.Click("Farm/Field1");
        Assert.Equal(1, slot.Count);
        Engine.Run(10);
        Start.Click("Farm/Field1");
        Assert.Equal(4, slot.Count);
        Assert.Equal(1, Player.Instance.Farming);
    }
}
