/*
 * Hunting map button for one enemy type. On Start it looks up that type's HuntingData and colors
 * its circle icon green or red by whether the player holds the matching license. On click it opens
 * the hunting settings panel, or the license purchase panel when the license is missing. The two
 * dragon types skip the license check and hide the count button.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;


public class HuntingItem : MonoBehaviour {
  public EnemyType Type = EnemyType.None;
  private Image _circleIcon;
  private Image _characterIcon;
  [System.NonSerialized]
  public HuntingData Data;

  void Awake () {
    _circleIcon = GetComponent<Image>();
    _characterIcon = transform.Find("Icon").GetComponent<Image>();
  }

  void Start () {
    GetComponent<Button>().onClick.AddListener(onClick);
    Data = Content.HuntingData.Data.Find(i => i.Type == Type);
    Refresh();
  }
  
  public void Refresh () {
    // Dragon buttons keep their existing circle sprite, matching onClick, which lets them through
    // without a license check.
    if (Type == EnemyType.DragonFire || Type == EnemyType.DragonIce)
      return;
    _circleIcon.sprite = Content.Get<Sprite>("Icons/" + (Player.HasLicense(Data.LicenseType) ? "CircleGreen" : "CircleRed"));
  }
  
  private void onClick() {
    if (Type == EnemyType.DragonFire || Type == EnemyType.DragonIce) {
      ManagerUI.GetPanel<PanelHuntingSettings>().Set(Type, Data.Description, Data.MapType);
      ManagerUI.GetPanel<PanelHuntingSettings>().SetCountButtonActive(false);
      ManagerUI.GetPanel<PanelHuntingSettings>().Show();
    }
    else {
      ManagerUI.GetPanel<PanelHuntingSettings>().SetCountButtonActive(true);
      if (Player.HasLicense(Data.LicenseType)) {
        ManagerUI.GetPanel<PanelHuntingSettings>().Set(Type, Data.Description, Data.MapType);
        ManagerUI.GetPanel<PanelHuntingSettings>().Show();
      }
      else {
        ManagerUI.GetPanel<PanelLicenceBuy>().Set(this);
        ManagerUI.GetPanel<PanelLicenceBuy>().Show();
      }
    }
  }
}
