using UnityEngine;

/// <summary>
/// One field of the farm: a click on a free field plants the chosen seeds, the plant grows, and a
/// click on the ripe field harvests it into the inventory. A plant gives three of its kind and
/// ripens in twenty seconds.
/// </summary>
public class FarmGround : MonoBehaviour
{
    private const float GrowTime = 20f;
    private const int Crop = 3;

    private ItemData _plant;
    private float _growing;

    public bool IsReady
    {
        get { return _plant != null && _growing >= GrowTime; }
    }

    private void Update()
    {
        if (_plant != null)
        {
            _growing += Time.deltaTime;
        }
    }

    private void OnMouseUpAsButton()
    {
        if (_plant == null && Farm.mSelectedSeeds != null)
        {
            // The chosen seeds leave the inventory here; seeds it no longer holds plant nothing.
            PanelInventory inventory = ManagerUI.GetPanel<PanelInventory>();
            if (inventory.mItems.Exists(x => x.Data != null && x.Data.Type == Farm.mSelectedSeeds.Type))
            {
                _plant = Farm.mSelectedSeeds;
                _growing = 0;
                inventory.RemoveItem(_plant.Type);
            }
            Farm.mSelectedSeeds = null;
        }
        else if (IsReady)
        {
            ManagerUI.GetPanel<PanelInventory>().AddItem(_plant.Type, Crop);
            Player.AddFarming();
            _plant = null;
        }
    }
}
