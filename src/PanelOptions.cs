/*
 * Options panel with Google services and audio toggles plus a language button. The toggles are
 * synced from Player when DataLoaded fires, and changing either one writes back to Player.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelOptions : Panel
{
  private Toggle _google;
  private Toggle _audio;

  public override void Awake()
  {
    base.Awake();
    this.SetPosition(Vector2.zero);
    this._google = this.transform.Find("Google").GetComponent<Toggle>();
    this._audio = this.transform.Find("Audio").GetComponent<Toggle>();
    // Registered in Awake so the toggles show the saved settings once data loads.
    GameEventManager.AddListener(GameEventManager.Event.DataLoaded, new System.Action(this.OnDataLoaded));
  }

  private void OnDataLoaded()
  {
    this._google.isOn = Player.Instance.GoogleServicesEnabled;
    this._audio.isOn = Player.Instance.AudioEnabled;
  }

  public override void Start()
  {
    base.Start();
    this.transform.Find("Title/Text").GetComponent<Text>().text = Language.GetString(TranslateState.Options);
  }

  public void onChangeGoogle()
  {
    Player.Instance.GoogleServicesEnabled = this._google.isOn;
    Debug.Log("Google services: " + Player.Instance.GoogleServicesEnabled);
    // SignIn is called whenever the toggle changes, whether it is turned on or off.
    SocialManager.Instance.SignIn();
  }

  public void onChangeAudio()
  {
    Player.Instance.AudioEnabled = this._audio.isOn;
    Audio.SetEnabled(Player.Instance.AudioEnabled);
    Debug.Log("Audio enabled: " + Player.Instance.AudioEnabled);
  }

  public void OnButtonLanguage()
  {
    // Options hides before the language panel is shown.
    this.Hide();
    ManagerUI.GetPanel<PanelSelectLanguage>().Show();
  }
}
