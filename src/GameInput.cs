using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// One pointer for mouse and touch: press, hold, release, position, movement and the UI under it.
/// </summary>
public static class GameInput
{
    private static bool Touch
    {
        get { return Application.isMobilePlatform && Input.touchCount > 0; }
    }

    public static bool InputDown()
    {
        return Touch ? Input.GetTouch(0).phase == TouchPhase.Began : Input.GetMouseButtonDown(0);
    }

    public static bool InputIsDown()
    {
        return Touch ? Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(0).phase == TouchPhase.Stationary : Input.GetMouseButton(0);
    }

    public static bool InputUp()
    {
        return Touch ? Input.GetTouch(0).phase == TouchPhase.Ended : Input.GetMouseButtonUp(0);
    }

    public static Vector3 InputPosition()
    {
        return Touch ? (Vector3)Input.GetTouch(0).position : Input.mousePosition;
    }

    /// <summary>
    /// Pointer movement of this frame on the ground plane: screen x to world x, screen y to world z.
    /// </summary>
    public static Vector3 DeltaPosition()
    {
        if (Touch)
        {
            Vector2 delta = Input.GetTouch(0).deltaPosition;
            return new Vector3(delta.x, 0f, delta.y);
        }
        return new Vector3(Input.GetAxis("Mouse X"), 0f, Input.GetAxis("Mouse Y"));
    }

    public static bool IsOverUI()
    {
        return GetUIRaycastResult().Count > 0;
    }

    public static List<RaycastResult> GetUIRaycastResult()
    {
        List<RaycastResult> results = new List<RaycastResult>();
        if (EventSystem.current != null)
        {
            PointerEventData data = new PointerEventData(EventSystem.current);
            data.position = InputPosition();
            EventSystem.current.RaycastAll(data, results);
        }
        return results;
    }
}
