/*
 * Trades with the city's merchants: a merchant's button types its question, Yes opens the buy
 * panel, and offers are picked by their order in its list. The tests check prices, stack buying
 * through the count panel, refusals for lack of gold or room, recipe previews and selling. A new
 * game starts with 100 gold.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MerchantTests
{
    private const string Ui = "CanvasInterface/";

    private static string Text(string path)
    {
        return Start.Find(Ui + path).GetComponent<Text>().text;
    }

    /// <summary>
    /// Clicks the merchant's button, lets it ask its question and answers Yes.
    /// </summary>
    private static void Trade(string merchant)
    {
        // The merchant types its question over time, so two seconds pass before Yes can be tapped.
        Start.Click(merchant + "/Canvas/Button");
        Engine.Run(2);
        Start.Click(Ui + "PanelDialogue/Yes");
    }

    private static void ClickOffer(int index)
    {
        // Offers have no unique names, so they are picked by their index among the content's
        // children.
        Engine.Click(Start.Find(Ui + "PanelBuy/BuyTab/ScrollView/Viewport/Content").transform.GetChild(index).gameObject);
    }

    [Fact]
    public void AMerchantTypesItsQuestionAndNoClosesTheDialogue()
    {
        Start.NewGame();
        Start.Click("Character3/Canvas/Button");
        Engine.Run(2);
        Assert.Equal("Farmer Nori: I am selling some seeds. Do you want to buy something?", Text("PanelDialogue/Info"));
        Start.Click(Ui + "PanelDialogue/No");
        Assert.Null(GameObject.Find(Ui + "PanelDialogue"));
    }

    [Fact]
    public void BuyingOneItemAsksAndPaysItsPrice()
    {
        Start.NewGame();
        Trade("Character4");
        ClickOffer(3);
        Start.Click(Ui + "PanelPreview/ButtonsHolder/Buy");
        Start.Click(Ui + "PanelQuestion/Yes");
        // This offer costs 40, so 100 gold becomes 60.
        Assert.Equal("60", Text("PanelTop/Gold/Count"));
        Assert.Equal(ItemType.RingOfStrength, Start.Panel<PanelInventory>().mItems[0].Data.Type);
    }

    [Fact]
    public void BuyingAStackThroughTheCountPanelPaysForEveryPiece()
    {
        Start.NewGame();
        Trade("Character3");
        ClickOffer(0);
        Start.Click(Ui + "PanelPreview/ButtonsHolder/Buy");
        // Two Plus taps raise the count from 1 to 3 at 2 gold each, which the panel shows as 6;
        // paying it leaves 94 and a stack of 3.
        Start.Click(Ui + "PanelBuyCount/CountSelector/Plus");
        Start.Click(Ui + "PanelBuyCount/CountSelector/Plus");
        Assert.Equal("6", Text("PanelBuyCount/Price/Gold/Count"));
        Start.Click(Ui + "PanelBuyCount/Ok");
        Assert.Equal("94", Text("PanelTop/Gold/Count"));
        Assert.Equal(3, Start.Panel<PanelInventory>().mItems[0].Count);
    }

    [Fact]
    public void WhatThePlayerCannotAffordCannotBeBought()
    {
        Start.NewGame();
        // Leaves 30 gold, below the ring's price of 40, so Buy is disabled.
        Player.AddGold(-70);
        Trade("Character4");
        ClickOffer(3);
        Assert.False(Start.Find(Ui + "PanelPreview/ButtonsHolder/Buy").GetComponent<Button>().interactable);
        ClickOffer(1);
        Start.Click(Ui + "PanelPreview/ButtonsHolder/Buy");
        Start.Click(Ui + "PanelBuyCount/CountSelector/Plus");
        // The stack chosen here costs more than the 30 gold left, so nothing is paid and nothing
        // is added.
        Start.Click(Ui + "PanelBuyCount/Ok");
        Assert.Equal("30", Text("PanelTop/Gold/Count"));
        Assert.Null(Start.Panel<PanelInventory>().mItems[0].Data);
    }

    [Fact]
    public void AFullInventoryGetsTheInventoryIsFullInfo()
    {
        Start.NewGame();
        // Twenty unstackable rings take every slot.
        Start.Panel<PanelInventory>().AddItem(ItemType.RingOfStrength, 20);
        Trade("Character3");
        ClickOffer(0);
        Start.Click(Ui + "PanelPreview/ButtonsHolder/Buy");
        Assert.Equal("Inventory is full.", Text("PanelInfo/Info"));
    }

    [Fact]
    public void AStackThatDoesNotFitIsRefusedAndCostsNothing()
    {
        Start.NewGame();
        // Rings don't stack, so they fill slots 0 to 18, and the pumpkins stack to 19 in slot 19.
        Start.Panel<PanelInventory>().AddItem(ItemType.RingOfStrength, 19);
        Start.Panel<PanelInventory>().AddItem(ItemType.Pumpkin, 19);
        Trade("Character3");
        ClickOffer(0);
        Start.Click(Ui + "PanelPreview/ButtonsHolder/Buy");
        for (int i = 0; i < 4; i++)
        {
            // Four Plus taps ask for 5 pieces, more than the inventory can take.
            Start.Click(Ui + "PanelBuyCount/CountSelector/Plus");
        }
        Start.Click(Ui + "PanelBuyCount/Ok");
        Assert.Equal("Inventory is full.", Text("PanelInfo/Info"));
        Assert.Equal("100", Text("PanelTop/Gold/Count"));
        // The refusal leaves the gold at 100 and the pumpkin stack at 19.
        Assert.Equal(19, Start.Panel<PanelInventory>().mItems[19].Count);
    }

    [Fact]
    public void ARecipeBookShowsItsIngredientsAndResult()
    {
        Start.NewGame();
        Trade("Character2");
        ClickOffer(6);
        // The preview lists the ingredients in slots 0 to 3 and the result in slot 4.
        Item[] slots = Start.Find(Ui + "PanelRecipePreview/Items").GetComponentsInChildren<Item>();
        Assert.Equal(ItemType.HealPlant, slots[0].Data.Type);
        Assert.Equal(ItemType.Heart, slots[3].Data.Type);
        Assert.Equal(ItemType.SmallHealthPotion, slots[4].Data.Type);
    }

    [Fact]
    public void SellingPaysTheListedGold()
    {
        Start.NewGame();
        Start.Panel<PanelInventory>().AddItem(ItemType.Pumpkin, 3);
        Trade("Character3");
        Start.Click(Ui + "PanelBuy/ButtonSell");
        // Dropping the stack on the sell area lists it at 2 gold a piece, so 3 pumpkins sell for
        // 6.
        Engine.Drag(Start.Find(Ui + "PanelInventory/Items/Item"), Start.Find(Ui + "PanelBuy/SellTab/ScrollView/SellViewport"));
        Assert.Equal("6", Text("PanelBuy/SellTab/Gold/Count"));
        Start.Click(Ui + "PanelBuy/SellTab/ButtonSell");
        Start.Click(Ui + "PanelQuestion/Yes");
        Assert.Equal("106", Text("PanelTop/Gold/Count"));
        Assert.Null(Start.Panel<PanelInventory>().mItems[0].Data);
    }
}
