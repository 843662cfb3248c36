/*
 * Shows the active hero's three skill buttons during a fight, and a button to switch heroes when
 * more than one is fighting. Set fills the slots from a hero's skills. Update pushes each skill's
 * cooldown as a fraction to its slot every frame. SetButtons locks or unlocks all visible skill
 * buttons.
 */
using UnityEngine.UI;

/// <summary>
/// For showing fight information, skills, status etc.
/// </summary>
public class PanelFight : Panel
{
    private Button _changeCharacterBtn;

    private SkillItem[] mSkillItems = new SkillItem[3];

    public PanelFight()
    {
  
    }

    public override void Awake()
    {
        _changeCharacterBtn = transform.Find("Left/ChangeCharacter").GetComponent<Button>();
        for (int i = 0; i < mSkillItems.Length; i++){
            mSkillItems[i] = transform.Find(string.Format("Right/Skill_{0}", i + 1)).GetComponent<SkillItem>();
            mSkillItems[i].gameObject.SetActive(false);
        }
    }

    public override void Start()
    {
        _changeCharacterBtn.gameObject.SetActive(Fight.instance.mHero.Count > 1);
    }

    public void OnClickChangeCharacter()
    {
        GameEventManager.Dispatch(GameEventManager.Event.ClickChangeCharacterButton);
    }

    public void Set(HeroFight character)
    {
        if (character == null)
            return;

        for (int i = 0; i < mSkillItems.Length; i++){
            // A skill level of -1 hides its slot, but the skill is still assigned to it.
            mSkillItems[i].gameObject.SetActive(character.mHero.Skill[i].Level == -1 ? false : true);
            mSkillItems[i].Set(character.mHero.Skill[i]);
            mSkillItems[i].Reset();
        }
    }

    void Update()
    {
        for (int i = 0; i < mSkillItems.Length; i++){
            if (mSkillItems[i].mSkill != null)
            {
                UpdateCooldown(mSkillItems[i].mSkill, mSkillItems[i].mSkill.Cooldown);
            }
        }
    }

    private void UpdateCooldown(ISkill skill, float time)
    {
        for (int i = 0; i < mSkillItems.Length; i++)
        {
            if (skill.Level == -1)
                continue;

            // The time is divided by the cooldown for the skill's level; for example, 1.5 over a
            // 3-second cooldown gives 0.5.
            float value = time / skill.data.GetCooldown(skill.Level);

            if (mSkillItems[i].mSkill == skill)
            {
                mSkillItems[i].UpdateCooldown(value);
            }
        }
    }

    public void SetButtons(bool state)
    {
        for (int i = 0; i < mSkillItems.Length; i++)
        {
            if (!mSkillItems[i].gameObject.activeInHierarchy)
                continue;

            // The flag is inverted: true makes the buttons non-interactable.
            mSkillItems[i].mButton.interactable = !state;
            mSkillItems[i].SetLockedByCooldown(false);
        }
    }
}
