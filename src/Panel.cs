using UnityEngine;

/// <summary>
/// Base of every UI panel found by ManagerUI.GetPanel. A panel starts hidden after its Awake; the
/// panels that stay on screen override Awake without calling it.
/// </summary>
public class Panel : MonoBehaviour
{
    [System.NonSerialized]
    public RectTransform mRect;

    public virtual void Awake()
    {
        mRect = GetComponent<RectTransform>();
        gameObject.SetActive(false);
    }

    public virtual void Start()
    {
    }

    /// <summary>
    /// Shows the panel with the black screen right under it.
    /// </summary>
    public virtual void Show()
    {
        ManagerUI.SetBlackScreen(true, mRect);
        gameObject.SetActive(true);
    }

    public virtual void Hide()
    {
        ManagerUI.SetBlackScreen(false, mRect);
        gameObject.SetActive(false);
    }

    public void ShowSilent()
    {
        gameObject.SetActive(true);
    }

    public virtual void HideSilent()
    {
        gameObject.SetActive(false);
    }

    public virtual void SetPosition(Vector2 position)
    {
        mRect.anchoredPosition = position;
    }

    public void SetSize(float width, float height)
    {
        mRect.sizeDelta = new Vector2(width, height);
    }
}
