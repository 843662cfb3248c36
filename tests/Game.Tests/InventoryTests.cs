/*
 * Tests inventory slots: how drags stack, swap and move items, the item preview shown on a tap,
 * and moving an item to the warehouse so that it is still there after a save and a restart.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class InventoryTests
{
    private const string Items = "CanvasInterface/PanelInventory/Items/";

    /// <summary>
    /// Both ends are relative to the inventory's Items container.
    /// </summary>
    private static void Drag(string from, string to)
    {
        Engine.Drag(Start.Find(Items + from), Start.Find(Items + to));
    }

    [Fact]
    public void DragsStackUpToTwentyKeepAFullStackSwapAndMove()
    {
        Start.NewGame();
        PanelInventory inventory = Start.Panel<PanelInventory>();
        // The pumpkins take slot 0 with 20, the garlic slot 1, and the second pumpkins slot 2 with
        // 15.
        inventory.AddItem(ItemType.Pumpkin, 20);
        inventory.AddItem(ItemType.Garlic);
        inventory.AddItem(ItemType.Pumpkin, 15);
        Start.Click("CanvasInterface/PanelMain/Inventory");
        // 20 onto 15 moves 5 to fill the target, leaving 15 and 20; the repeat onto the full 20
        // changes nothing.
        Drag("Item", "Item (2)");
        Drag("Item", "Item (2)");
        // Pumpkins onto the garlic swap them, and the pumpkins in slot 1 then move to empty slot
        // 5.
        Drag("Item", "Item (1)");
        Drag("Item (1)", "Item (5)");
        // Empty slots report a count of 1, hence "None1".
        Assert.Equal("Garlic1 None1 Pumpkin20 None1 None1 Pumpkin15",
            string.Join(" ", inventory.mItems.Take(6).Select(i => (i.Data == null ? "None" : i.Data.Type.ToString()) + i.Count)));

        // A press or a release on a stack's count label is one on its slot.
        Drag("Item (2)/Count", "Item (3)");
        Drag("Item", "Item (5)/Count");
        Assert.Equal("Pumpkin15 None1 None1 Pumpkin20 None1 Garlic1",
            string.Join(" ", inventory.mItems.Take(6).Select(i => (i.Data == null ? "None" : i.Data.Type.ToString()) + i.Count)));
    }

    [Fact]
    public void AClickOnAnItemShowsItsPreview()
    {
        Start.NewGame();
        Start.Panel<PanelInventory>().AddItem(ItemType.RingOfStrength);
        Start.Click("CanvasInterface/PanelMain/Inventory");
        Start.Click(Items + "Item");
        Assert.Equal("Ring Of strength", Start.Find("CanvasInterface/PanelPreview/Name").GetComponent<Text>().text);
        Assert.Equal("Bonus:\nStrength: +2", Start.Find("CanvasInterface/PanelPreview/RequireRect/Statistics").GetComponent<Text>().text);

        // A press on no item, released over an empty slot, hides it.
        Engine.Drag(Start.Find("CanvasInterface/PanelInventory/Title/Text"), Start.Find(Items + "Item (1)"));
        Assert.Null(GameObject.Find("CanvasInterface/PanelPreview"));
    }

    [Fact]
    public void AnItemMovedToTheWarehouseIsThereAfterASaveAndANewStart()
    {
        Start.NewGame();
        Start.Panel<PanelInventory>().AddItem(ItemType.RingOfStrength);
        // The warehouse keeper asks its question after a delay, and Yes opens the warehouse beside
        // the inventory.
        Start.Click("Character5/Canvas/Button");
        Engine.Run(2);
        Start.Click("CanvasInterface/PanelDialogue/Yes");
        Engine.Drag(Start.Find(Items + "Item"), Start.Find("CanvasInterface/PanelWarehouse/Items/Item (4)"));
        // The drag icon followed the pointer to the warehouse, 280 left of the screen's centre.
        float width = ManagerUI.Canvas.GetComponent<RectTransform>().rect.width;
        // The expected position scales from screen pixels to canvas units by the canvas width over
        // Screen.width, to 3 decimal places.
        Assert.Equal(360f / Screen.width * width, Start.Panel<PanelDrag>().mRect.anchoredPosition.x, 3);
        Start.Click("CanvasInterface/PanelWarehouse/ButtonClose");
        Start.Click("CanvasInterface/PanelMain/World");

        Start.Restart();

        Assert.Equal(ItemType.RingOfStrength, Start.Panel<PanelWarehouse>().mItems[4].Data.Type);
        Assert.Null(Start.Panel<PanelInventory>().mItems[0].Data);
    }
}
