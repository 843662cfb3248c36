using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One hero of the heroes' list: a click on a hero not bought opens the recruitment, and on a
/// bought one makes it the active hero.
/// </summary>
public class CharacterItem : MonoBehaviour
{
    [System.NonSerialized]
    public Hero mHero;

    public bool Active
    {
        get { return mHero != null && mHero.Bought && Team.Instance.ActiveHero == mHero.mData.mType; }
    }

    private void Awake()
    {
        GetComponent<Button>().onClick.AddListener(onClick);
    }

    public void Set(Hero hero)
    {
        mHero = hero;
        transform.Find("Name").GetComponent<Text>().text = hero.mData.mType.ToString();
        transform.Find("Class").GetComponent<Text>().text = Language.GetString(hero.mData.mClassName);
        transform.Find("Bought").gameObject.SetActive(hero.Bought);
        transform.Find("Active").gameObject.SetActive(Active);
    }

    private void onClick()
    {
        if (!mHero.Bought)
        {
            ManagerUI.GetPanel<PanelRecruit>().Set(mHero, this);
            ManagerUI.GetPanel<PanelRecruit>().Show();
            return;
        }

        Team.Instance.ActiveHero = mHero.mData.mType;
        foreach (CharacterItem item in transform.parent.GetComponentsInChildren<CharacterItem>())
        {
            item.Set(item.mHero);
        }
        CityHero.Refresh();
    }
}
