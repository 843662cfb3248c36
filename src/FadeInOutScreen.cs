using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// A full-screen black image: a scene opens by fading it out, and TweenToBlack fades it in before
/// the given action runs.
/// </summary>
public class FadeInOutScreen : MonoBehaviour
{
    public static FadeInOutScreen Instance;

    private Image _image;

    private void Awake()
    {
        Instance = this;
        _image = GetComponent<Image>();
    }

    private void Start()
    {
        _image.DOFade(0f, 0.5f).OnComplete(() => _image.raycastTarget = false);
    }

    public void TweenToBlack(UnityAction action)
    {
        _image.raycastTarget = true;
        _image.DOFade(1f, 0.5f).OnComplete(() => action());
    }
}
