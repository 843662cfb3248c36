/*
 * Adds a loud UI click sound to this object's Button, if it has one, when Awake runs.
 */
using UnityEngine;

public class AudioButton : MonoBehaviour
{
    private void Awake()
    {
        if (GetComponent<UnityEngine.UI.Button>())
            GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => { Audio.PlayOneTime(SoundType.UIClick_Loud); });
    }
}
