using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Puts the text of its key into the Text beside it whenever the language changes.
/// </summary>
public class Translation : MonoBehaviour
{
    public TranslateState Key = TranslateState.None;

    public void UpdateText(Language.Type type)
    {
        GetComponent<Text>().text = Language.GetString(Key);
    }
}
