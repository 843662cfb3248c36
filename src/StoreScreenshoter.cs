/*
 * Saves a screenshot to a fixed file path each time Z is pressed.
 */
using UnityEngine;

public class StoreScreenshoter : MonoBehaviour {
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Z))
        {
            ScreenCapture.CaptureScreenshot("C:/Users/player/Desktop/Nowy/zrzut.jpg");
        }
    }
}
