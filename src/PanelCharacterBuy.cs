/*
 * Lists heroes in CharacterItem objects already placed under the scroll content. Show fills item i
 * from HeroesList[i], so there must be at least as many children as heroes. The 3D renderer is on
 * only while the panel is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelCharacterBuy : Panel
{
    private RectTransform mContent;
    private CharacterItem[] mItem;

    public override void Awake()
    {
        base.Awake();
        SetPosition(Vector2.zero);

        mContent = transform.Find("ScrollView/Viewport/Content").GetComponent<RectTransform>();
        mItem = new CharacterItem[mContent.childCount];
        for (var i = 0; i < mItem.Length; i++)
            mItem[i] = mContent.GetChild(i).GetComponent<CharacterItem>();
    }

    public override void Start()
    {
        base.Start();

        transform.Find("Title/Text").GetComponent<Text>().text = Language.GetString(TranslateState.Heroes);
    }

    public override void Show()
    {
        base.Show();
        for (var i = 0; i < Hero.HeroesList.Count; i++)
            mItem[i].Set(Hero.HeroesList[i]);
        ManagerUI.Set3DRenderer(true);
    }

    public override void Hide()
    {
        base.Hide();
        ManagerUI.Set3DRenderer(false);
    }
}
