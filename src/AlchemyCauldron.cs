using UnityEngine;

/// <summary>
/// The cauldron in the city: a click opens the alchemy bench beside the inventory.
/// </summary>
public class AlchemyCauldron : MonoBehaviour
{
    private void OnMouseUpAsButton()
    {
        ManagerUI.GetPanel<PanelAlchemy>().Show();
        ManagerUI.GetPanel<PanelAlchemy>().SetPosition(new Vector2(-280, -30));
        ManagerUI.GetPanel<PanelInventory>().Show(ManagerUI.GetPanel<PanelAlchemy>(), new Vector2(280, -30));
    }
}
