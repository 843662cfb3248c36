/*
 * Pulses the image's alpha between 0.5 and 1, one second each way, looping forever from Start.
 */
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;

public class FadeButton : MonoBehaviour {
  public Image Image;

  void Start() {
    Sequence sequence = DOTween.Sequence().SetAutoKill(false);
    sequence.Append(Image.DOFade(0.5f, 1f));
    sequence.Append(Image.DOFade(1f, 1f));
    sequence.SetLoops(-1, LoopType.Restart);
  }
}
