/*
 * Eases a camera each frame toward a goal point, which tracks a set target or shifts with pointer
 * drags, then clamps both to an x/z rectangle. Awake stores the instance the static setters use,
 * so it must run first.
 */
using UnityEngine;

public class CameraController : MonoBehaviour 
{
    public static CameraController instance;

	private const float mSpeed = 5f;
    private static Transform mTarget;
    private Vector3 to;

    public bool LockOverUI = true;

    public float right = 3f;
    public float left = -20f;
    public float down = -10f;
    public float up = 12f;

    void Awake () 
    {
        instance = this;
		to = transform.position;
	}

    public static void SetStatus(bool state)
    {
        instance.enabled = state;
    }

    public static void SetPosition(Vector3 pos)
    {
        instance.transform.position = pos;
    }

	public static void SetToPosition(Vector3 pos)
	{
		instance.to = pos;
	}

	public static void SetTarget(Transform target)
	{
		mTarget = target;
	}

	public static void SetNoTarget()
	{
		mTarget = null;
        // Resetting the goal to the current position stops the camera where it is instead of
        // easing on toward the old target.
        instance.to = instance.transform.position;
	}

	void LateUpdate () 
    {   
		if(mTarget)
        {
			to = new Vector3(mTarget.position.x, transform.position.y, mTarget.position.z-5);
		} 
        else if (GameInput.InputIsDown()) 
        {
            if (ManagerUI.IsBlackScreenActive) return;

            if (LockOverUI)
            {
                if (!GameInput.IsOverUI())
                {
                    // The drag delta is negated so the view follows the pointer, and only on
                    // mobile is it scaled by frame time.
                    to += -GameInput.DeltaPosition() * (Application.isMobilePlatform ? Time.smoothDeltaTime : 1);
                }
            }
            else
            {
                to += -GameInput.DeltaPosition() * (Application.isMobilePlatform ? Time.smoothDeltaTime : 1);
            }
            
        }
		// With smoothDeltaTime 0.02 each step covers 0.1 of the remaining distance, or 0.03 while
		// following a target.
		transform.position = Vector3.Lerp(transform.position, to, mTarget ? Time.smoothDeltaTime * mSpeed * 0.3f : Time.smoothDeltaTime * mSpeed);
        to = new Vector3(Mathf.Clamp(to.x, left, right), Camera.main.transform.position.y, Mathf.Clamp(to.z, down, up));
        transform.position = new Vector3(Mathf.Clamp(Camera.main.transform.position.x, left, right), Camera.main.transform.position.y, Mathf.Clamp(Camera.main.transform.position.z, down, up));
    }
}
