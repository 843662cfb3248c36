using UnityEngine;

/// <summary>
/// The anvil in the city: a click opens the crafting bench beside the inventory.
/// </summary>
public class CraftingAnvil : MonoBehaviour
{
    private void OnMouseUpAsButton()
    {
        ManagerUI.GetPanel<PanelCrafting>().Show();
        ManagerUI.GetPanel<PanelCrafting>().SetPosition(new Vector2(-280, -30));
        ManagerUI.GetPanel<PanelInventory>().Show(ManagerUI.GetPanel<PanelCrafting>(), new Vector2(280, -30));
    }
}
