/*
 * Switches the world map between the hunting and mission views and returns to the city scene. Both
 * toggles call onChangeToggle, which routes to SetCanvasActive. That method shows one canvas and
 * hides the other, shows the map path only for missions, sets both toggles to match, and records
 * the choice in SelectedMission as 1 for missions and 0 for hunting.
 */
using CitySceneNamespace;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class PanelWorldType : MonoBehaviour
{
    [NonSerialized] public int SelectedMission = 1;

    private GameObject _pathObject;
    private GameObject mHunting;
    private GameObject mMission;
    private Toggle mMapHunting;
    private Toggle mMapMissions;

    void Awake()
    {
        _pathObject = GameObject.Find("MapPath").gameObject;
        mHunting = GameObject.Find("World/CanvasHunting");
        mMission = GameObject.Find("World/CanvasWorldMissions");
        mMapHunting = transform.Find("MapType/Hunting").GetComponent<Toggle>();
        mMapMissions = transform.Find("MapType/Missions").GetComponent<Toggle>();
    }

    public void onBack()
    {
        WorldPlayerPrefs.SaveWorld();
        // World data is saved before the fade, and the city scene loads only when the fade to
        // black has finished.
        FadeInOutScreen.Instance.TweenToBlack(() => SceneManager.LoadScene("City"));
        Audio.ChangeMusicFadeOut(SoundType.CityBackground);
    }

    public void onChangeToggle(Toggle toggle)
    {
        // Only a toggle that is on acts; one reported while off is ignored.
        if (toggle.isOn)
        {
            switch (toggle.name)
            {
                case "Hunting": SetCanvasActive(false); break;
                case "Missions": SetCanvasActive(true); break;
            }
            Audio.PlayOneTime(SoundType.UIClick_Loud);
        }
    }

    public void SetCanvasActive(bool mission)
    {
        SelectedMission = mission ? 1 : 0;
        _pathObject.SetActive(mission);        
        mHunting.SetActive(!mission);
        mMission.SetActive(mission);
        mMapHunting.isOn = !mission;
        mMapMissions.isOn = mission;
    }
}
