/*
 * Main menu panel whose world action saves first. It then either loads the World scene or, when no
 * hero is active, asks the player to buy a character.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class PanelMain : Panel
{
  public override void Awake()
  {
    // Only mRect is set here; base.Awake is not called.
    this.mRect = this.GetComponent<RectTransform>();
  }

  public void onWorld()
  {
    // The save request goes out before the hero check, so it happens on both branches.
    GameEventManager.Dispatch(GameEventManager.Event.RequestSaveData);
    if (Team.Instance.ActiveHero != HeroType.None)
    {
      FadeInOutScreen.Instance.TweenToBlack(() => SceneManager.LoadScene("World"));
      Audio.ChangeMusicFadeOut(SoundType.world_sea);
    }
    else
    {
      ManagerUI.GetPanel<PanelQuestion>().Set(Language.GetString(TranslateState.CharacterNeed), () =>
      {
        ManagerUI.GetPanel<PanelQuestion>().Hide();
        ManagerUI.GetPanel<PanelCharacterBuy>().Show();
      }, null, null);
      ManagerUI.GetPanel<PanelQuestion>().Show();
    }
  }
}
