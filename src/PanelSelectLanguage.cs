/*
 * Builds one flag button per language and outlines the current choice. A click switches the
 * language, moves the outline and asks for a save. When saved data finishes loading, the stored
 * language is applied and outlined.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelSelectLanguage : Panel
{
    [SerializeField]
    private GameObject languageBtnPrefab;

    private RectTransform _content;

    public override void Awake()
    {
        base.Awake();
        SetPosition(Vector2.zero);
        _content = transform.Find("Content").GetComponent<RectTransform>();

        GenerateLanguages();
        // The saved language is only known after data loads, so selection waits for this event.
        GameEventManager.AddListener(GameEventManager.Event.DataLoaded, OnDataLoaded);
    }

    private void OnDataLoaded()
    {
        Language.Set(Player.Instance.LanguageType);
        SetSelectedButtonType(Player.Instance.LanguageType);
    }

    private void GenerateLanguages()
    {
        // Buttons are made for the enum values 0, 1 and 2 only, so Language.Type must define at
        // least these.
        int itemCount = 3;

        for (int i = 0; i < itemCount; i++)
        {
            Language.Type langType = (Language.Type)i;

            GameObject btnObj = Instantiate(languageBtnPrefab, _content, false);
            // The button name doubles as the key that SetSelectedButtonType matches, and the icon
            // is loaded from Resources under the same name.
            btnObj.name = langType.ToString();

            Image btnIcon = btnObj.GetComponent<Image>();
            btnIcon.sprite = Resources.Load<Sprite>("Icons/language/" + langType.ToString());

            Button btn = btnObj.GetComponent<Button>();
            btn.onClick.RemoveAllListeners();
            // langType is declared inside the loop, so each lambda keeps its own language.
            btn.onClick.AddListener(() => OnButtonClick(langType));
        }
    }

    private void OnButtonClick(Language.Type type)
    {
        Language.Set(type);
        SetSelectedButtonType(type);
        GameEventManager.Dispatch(GameEventManager.Event.RequestSaveData);
    }

    private void SetSelectedButtonType(Language.Type type)
    {
        // Guards calls that arrive before Awake has found the content holder.
        if (_content == null)
        {
            return;
        }

        foreach (RectTransform langButtonRect in _content)
        {
            // Each child of the content must have an "Outline" child. Only the button whose name
            // matches has its outline on.
            langButtonRect.transform.Find("Outline").gameObject.SetActive(langButtonRect.name == type.ToString());
        }
    }
}
