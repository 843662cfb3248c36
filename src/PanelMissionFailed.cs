/*
 * Mission-failure screen, centred at Awake. Showing it plays the game-over sound, and its OK fades
 * to the World scene with sea music.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class PanelMissionFailed : Panel
{
  public override void Awake()
  {
    base.Awake();
    this.SetPosition(Vector2.zero);
  }

  public void onOk()
  {
    FadeInOutScreen.Instance.TweenToBlack(() => SceneManager.LoadScene("World"));
    Audio.ChangeMusicFadeOut(SoundType.world_sea);
  }

  public override void Show()
  {
    base.Show();
    Audio.PlayOneTime(SoundType.gameover);
  }
}
