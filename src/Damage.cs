using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;

/// <summary>
/// Floating damage label; one instance is reused, so the rise tween is created once and restarted
/// on later calls.
/// </summary>
public class Damage : MonoBehaviour {
  Text mDamage;
  private Tween _anchorTween;
  
  void Awake () {
    mDamage = transform.Find("Damage").GetComponent<Text>();
  }

  public void Set (float damage, Transform target, bool critical) {
    mDamage.transform.position = target.position;
    mDamage.text = "-" + damage.ToString();
    mDamage.transform.localScale = Vector3.one;
    // SetAutoKill(false) keeps the tween alive after it finishes, so Restart can replay it instead
    // of building a new tween each hit.
    if (_anchorTween == null) {
      _anchorTween = (mDamage.transform as RectTransform).DOAnchorPosY(130f, 1f);
      _anchorTween.SetAutoKill(false);
    }
    else
      _anchorTween.Restart();
    // Critical hits pop to 3x scale over 0.2s and back to 1x over 0.3s, finishing inside the 1s
    // rise.
    if (critical) {
      Sequence sequence = DOTween.Sequence();
      sequence.Append(mDamage.transform.DOScale(3f, 0.2f));
      sequence.Append(mDamage.transform.DOScale(1f, 0.3f));
    }
  }

  public void SetImmune (string str, Transform target) {
    mDamage.transform.position = target.position;
    mDamage.text = str;
    mDamage.transform.localScale = Vector3.one;
    if (_anchorTween == null) {
      _anchorTween = (mDamage.transform as RectTransform).DOAnchorPosY(130f, 1f);
      _anchorTween.SetAutoKill(false);
    }
    else
      _anchorTween.Restart();
  }
}
