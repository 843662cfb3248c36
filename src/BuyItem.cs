/*
 * Fills one shop list entry from an ItemData and, on click, opens a preview panel for that item.
 * Set must run before any click, since onClick reads the data that Set stores.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One item of a shop's list: its icon and prices; a click opens its preview in buy mode.
/// </summary>
public class BuyItem : MonoBehaviour
{
    private ItemData _data;

    private void Awake()
    {
        GetComponent<Button>().onClick.AddListener(onClick);
    }

    public void Set(ItemData data)
    {
        _data = data;
        transform.Find("Icon").GetComponent<Image>().sprite = Content.GetIcon(data.Type.ToString());
        transform.Find("Gold/Count").GetComponent<Text>().text = data.PriceGold.ToString();
        transform.Find("Diamond/Count").GetComponent<Text>().text = data.PriceDiamonds.ToString();
        // The diamond price is hidden when it is zero, while the gold price always shows.
        transform.Find("Diamond").gameObject.SetActive(data.PriceDiamonds > 0);
    }

    private void onClick()
    {
        RectTransform rect = GetComponent<RectTransform>();
        // An item that is the recipe of any alchemy or crafting combination opens the recipe
        // preview, and any other item opens the plain preview; both panels get the entry's rect.
        if (Content.CombinationsAlchemy.List.Exists(i => i.Recipe == _data.Type) || Content.CombinationsCrafting.List.Exists(i => i.Recipe == _data.Type))
        {
            ManagerUI.GetPanel<PanelRecipePreview>().Show();
            ManagerUI.GetPanel<PanelRecipePreview>().Set(rect, _data, true);
        }
        else
        {
            ManagerUI.GetPanel<PanelPreview>().Show();
            ManagerUI.GetPanel<PanelPreview>().Set(rect, _data, true);
        }
    }
}
