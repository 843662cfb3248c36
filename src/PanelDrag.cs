/*
 * Shows a floating icon that follows a drag: SetDragItem with a sprite shows the panel at the
 * current input position with that icon at native size, SetDragItem with null hides it, and
 * itemIsDrag reports whether it is shown.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PanelDrag : Panel
{
    private RectTransform mDragItem;
    private Image mDragIcon;

    private Camera mCameraUI;

    public override void Awake()
    {
        base.Awake();

        this.mDragItem = this.GetComponent<RectTransform>();
        // The null branch touches only mDragItem, which is why this call can run before the icon
        // and camera are found.
        SetDragItem(null);

        this.mDragIcon = this.transform.Find("Icon").GetComponent<Image>();
        this.mCameraUI = GameObject.Find("CameraUI").GetComponent<Camera>();
    }

    public void SetDragItem(Sprite icon)
    {
        if (icon == null)
        {
            this.mDragItem.gameObject.SetActive(false);
        }
        else
        {
            this.mDragItem.gameObject.SetActive(true);
            this.mDragIcon.sprite = icon;
            this.mDragIcon.SetNativeSize();

            // Viewport coordinates run 0 to 1 and are scaled by the canvas size, e.g. (0.5, 0.25)
            // on a 1920 by 1080 canvas places the icon at (960, 270).
            Vector2 viewportPosition = this.mCameraUI.ScreenToViewportPoint(GameInput.InputPosition());                        
            RectTransform canvasRect = ManagerUI.Canvas.GetComponent<RectTransform>();
            mDragItem.anchoredPosition = new Vector2(
                ((viewportPosition.x * canvasRect.rect.width)),
                ((viewportPosition.y * canvasRect.rect.height)));
        }
    }

    public bool itemIsDrag
    {
        get { return this.mDragItem.gameObject.activeInHierarchy; }
    }
}
