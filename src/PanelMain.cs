using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class PanelMain : Panel
{
  /// <summary>
  /// base.Awake is not called; only the rect is set.
  /// </summary>
  public override void Awake()
  {
    this.mRect = this.GetComponent<RectTransform>();
  }

  /// <summary>
  /// Data is saved before leaving; with no active hero the player is sent to buy one instead of
  /// loading "World".
  /// </summary>
  public void onWorld()
  {
    GameEventManager.Dispatch(GameEventManager.Event.RequestSaveData);
    if (Team.Instance.ActiveHero != HeroType.None)
    {
      FadeInOutScreen.Instance.TweenToBlack((UnityAction) (() => SceneManager.LoadScene("World")));
      Audio.ChangeMusicFadeOut(SoundType.world_sea);
    }
    else
    {
      ManagerUI.GetPanel<PanelQuestion>().Set(Language.GetString(TranslateState.CharacterNeed), (PanelQuestion.EventYes) (() =>
      {
        ManagerUI.GetPanel<PanelQuestion>().Hide();
        ManagerUI.GetPanel<PanelCharacterBuy>().Show();
      }), (PanelQuestion.EventNo) null, (RectTransform) null);
      ManagerUI.GetPanel<PanelQuestion>().Show();
    }
  }
}
