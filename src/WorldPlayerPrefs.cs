using UnityEngine;

/// <summary>
/// Keeps the world map's camera position and tab while the player is in a fight, so the map opens
/// as it was left.
/// </summary>
public static class WorldPlayerPrefs
{
    /// <summary>
    /// Set by a fight; the next World scene restores the saved view once.
    /// </summary>
    public static bool ShowSaved = false;

    public static void SaveWorld()
    {
        Vector3 position = Camera.main.transform.position;
        PlayerPrefs.SetFloat("WorldCameraX", position.x);
        PlayerPrefs.SetFloat("WorldCameraZ", position.z);
        PlayerPrefs.SetInt("WorldTab", Object.FindObjectOfType<PanelWorldType>().SelectedMission);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Opens the world map on the missions, or, back from a fight, as it was left.
    /// </summary>
    public static void Restore()
    {
        PanelWorldType worldType = Object.FindObjectOfType<PanelWorldType>();
        if (worldType == null) return;

        bool missions = true;
        if (ShowSaved)
        {
            ShowSaved = false;
            Vector3 position = new Vector3(PlayerPrefs.GetFloat("WorldCameraX"), Camera.main.transform.position.y, PlayerPrefs.GetFloat("WorldCameraZ"));
            CameraController.SetPosition(position);
            CameraController.SetToPosition(position);
            missions = PlayerPrefs.GetInt("WorldTab", 1) == 1;
        }
        worldType.SetCanvasActive(missions);
    }
}
