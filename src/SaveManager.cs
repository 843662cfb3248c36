/*
 * Keeps the game state in one JSON file and writes or reads it when the matching events arrive
 * while the component is enabled. Both directions decide each part by whether its panel, or the
 * Tutorial, exists in the current scene. A part the scene lacks is therefore neither overwritten
 * on save nor applied on load.
 */
using System.IO;
using UnityEngine;

/// <summary>
/// Answers RequestSaveData and RequestLoadData with one JSON file under the persistent data path.
/// A save writes the parts that the current scene holds and keeps the saved rest; a load applies
/// the parts that the current scene holds, then dispatches DataLoaded.
/// </summary>
public class SaveManager : MonoBehaviour
{
    [System.Serializable]
    public class SaveData
    {
        public Player Player;
        public Team Team;
        public HeroesSave Heroes = new HeroesSave();
        public InventorySave Inventory = new InventorySave();
        public WarehouseSave Warehouse = new WarehouseSave();
        public AlchemyPanelSave Alchemy = new AlchemyPanelSave();
        public CraftingPanelSave Crafting = new CraftingPanelSave();
        /// <summary>
        /// The field initialisers give a fresh save empty parts and an active tutorial.
        /// </summary>
        public bool TutorialActive = true;
    }

    private static string FilePath
    {
        get { return Path.Combine(Application.persistentDataPath, "save.json"); }
    }

    private void OnEnable()
    {
        GameEventManager.AddListener(GameEventManager.Event.RequestSaveData, Save);
        GameEventManager.AddListener(GameEventManager.Event.RequestLoadData, Load);
    }

    private void OnDisable()
    {
        GameEventManager.RemoveListener(GameEventManager.Event.RequestSaveData);
        GameEventManager.RemoveListener(GameEventManager.Event.RequestLoadData);
    }

    private static SaveData Read()
    {
        // Returns null when no save file exists yet.
        return File.Exists(FilePath) ? JsonUtility.FromJson<SaveData>(File.ReadAllText(FilePath)) : null;
    }

    private void Save()
    {
        // Starts from the saved data, so the parts skipped below keep what an earlier scene wrote.
        SaveData data = Read() ?? new SaveData();
        data.Player = Player.Instance;
        data.Team = Team.Instance;
        // Each Prepare call runs before its instance is stored, so the written JSON holds the
        // prepared state.
        HeroesSave.Instance.PrepareHeroesToSave();
        data.Heroes = HeroesSave.Instance;
        if (ManagerUI.GetPanel<PanelInventory>() != null)
        {
            InventorySave.Instance.PrepareInventoryToSave();
            data.Inventory = InventorySave.Instance;
        }
        if (ManagerUI.GetPanel<PanelWarehouse>() != null)
        {
            WarehouseSave.Instance.PrepareToSave();
            data.Warehouse = WarehouseSave.Instance;
        }
        if (ManagerUI.GetPanel<PanelAlchemy>() != null)
        {
            AlchemyPanelSave.Instance.PrepareToSave();
            data.Alchemy = AlchemyPanelSave.Instance;
        }
        if (ManagerUI.GetPanel<PanelCrafting>() != null)
        {
            CraftingPanelSave.Instance.PrepareToSave();
            data.Crafting = CraftingPanelSave.Instance;
        }
        if (Tutorial.Instance != null)
        {
            data.TutorialActive = Tutorial.Instance.IsActive;
        }
        // The whole file is rewritten, and then DataSaved is dispatched.
        File.WriteAllText(FilePath, JsonUtility.ToJson(data));
        GameEventManager.Dispatch(GameEventManager.Event.DataSaved);
    }

    private void Load()
    {
        SaveData data = Read();
        if (data != null)
        {
            // Player and Team are swapped for the loaded objects, while the heroes and the panels
            // are handed their loaded lists instead.
            Player.Instance = data.Player;
            Team.Instance = data.Team;
            HeroesSave.Instance.SetLoadedHeroes(data.Heroes.HeroesList);
            if (ManagerUI.GetPanel<PanelInventory>() != null)
            {
                InventorySave.Instance.SetLoadedInventory(data.Inventory.List);
            }
            if (ManagerUI.GetPanel<PanelWarehouse>() != null)
            {
                WarehouseSave.Instance.SetLoadedWarehouse(data.Warehouse.List);
            }
            if (ManagerUI.GetPanel<PanelAlchemy>() != null)
            {
                AlchemyPanelSave.Instance.SetLoadedAlchemyPanel(data.Alchemy.List);
            }
            if (ManagerUI.GetPanel<PanelCrafting>() != null)
            {
                CraftingPanelSave.Instance.SetLoadedCraftingPanel(data.Crafting.List);
            }
            if (Tutorial.Instance != null)
            {
                Tutorial.Instance.IsActive = data.TutorialActive;
            }
        }
        // Dispatched even without a save file, so listeners also run on a first start.
        GameEventManager.Dispatch(GameEventManager.Event.DataLoaded);
    }
}
