using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A skill of a hero to recruit; a click previews its name and use.
/// </summary>
public class SkillRecruitItem : MonoBehaviour
{
    private ISkill _skill;

    private void Awake()
    {
        GetComponent<Button>().onClick.AddListener(onClick);
    }

    public void Set(ISkill skill)
    {
        _skill = skill;
        transform.Find("Icon").GetComponent<Image>().sprite = Content.GetIcon(skill.data.mType.ToString());
    }

    private void onClick()
    {
        ManagerUI.GetPanel<PanelPreview>().Show();
        ManagerUI.GetPanel<PanelPreview>().Set(GetComponent<RectTransform>(), _skill, false, true);
    }
}
