using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;

/// <summary>
/// Floating damage label; it goes back to its pool when its rise has ended, and a reused one
/// restarts the rise tween that it created once.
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
    // of building a new tween each hit; at its end the label goes back to the pool.
    if (_anchorTween == null) {
      _anchorTween = (mDamage.transform as RectTransform).DOAnchorPosY(130f, 1f);
      _anchorTween.SetAutoKill(false).OnComplete(() => PoolManager.Destroy(gameObject));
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
      _anchorTween.SetAutoKill(false).OnComplete(() => PoolManager.Destroy(gameObject));
    }
    else
      _anchorTween.Restart();
  }
}
