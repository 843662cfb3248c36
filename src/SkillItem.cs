/*
 * Shows one skill button in the fight UI and acts for the selected hero. Set assigns the skill and
 * its icon, and a click uses the skill through Fight.SelectedHero. UpdateCooldown, fed a remaining
 * fraction on each call, greys out and locks the button while the skill cools down and plays a
 * ready glow when it ends. Reset clears the cooldown display without the glow.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillItem : MonoBehaviour
{
    [System.NonSerialized] public ISkill mSkill;
    [System.NonSerialized] public Button mButton;

    private Image mIcon;
    private Image mCooldown;
    private Animator mAnimator;

    private bool mLockedByCooldown = false;

    void Awake()
    {
        mIcon = transform.Find("Icon").GetComponent<Image>();
        mCooldown = transform.Find("Cooldown").GetComponent<Image>();
        mButton = GetComponent<Button>();
        mButton.onClick.RemoveAllListeners();
        mButton.onClick.AddListener(onClick);
        mAnimator = GetComponent<Animator>();
    }

    public void Set(ISkill skill)
    {
        // An inactive item keeps its previous skill and icon.
        if (!gameObject.activeInHierarchy)
            return;

        mSkill = skill;
        mIcon.sprite = Content.GetIcon(skill.data.mType.ToString());
    }

    void onClick()
    {
        if (Fight.SelectedHero.Blocked)
            return;

        if (mSkill.data.IsNeedTarget)
        {

            // With no living target, the first press only picks the nearest enemy; a second press
            // uses the skill.
            if (Fight.SelectedHero.Target == null || !Fight.SelectedHero.Target.IsAlive)
            {
                if (Fight.SelectedHero.GetNearestTarget() != null)
                {
                    Fight.SelectedHero.SetTarget(Fight.SelectedHero.GetNearestTarget());
                }
            }
            else
            {
                Fight.SelectedHero.UseSkill(mSkill, Fight.SelectedHero.Target);
            }
        }
        else
        {
            Fight.SelectedHero.UseSkill(mSkill, null);
        }
    }

    public void UpdateCooldown(float time)
    {
        // The time is used directly as the overlay fill, so 0.5 covers half the icon; anything at
        // or below 0.01 counts as ready.
        if (time > 0.01f)
        {
            SetLockedByCooldown(true);
            mButton.interactable = false;
            mCooldown.fillAmount = time;
            // Only the default material is swapped, so any other material on the icon is left in
            // place.
            if (mIcon.material == Content.DefaultMaterialUI)
            {
                mIcon.material = Content.MaterialGrayscale;
            }        
        }
        else
        {
            // Both checks make the glow play once per cooldown: afterwards the button is
            // interactable again, so later calls skip this block.
            if (!mButton.interactable && mLockedByCooldown)
            {
                mAnimator.Play("SkillReadyGlow");
                mButton.interactable = true;
                mCooldown.fillAmount = 0;
                mIcon.material = Content.DefaultMaterialUI;
            }
        }
    }

    /// <summary>
    /// Unity also calls a method named Reset in the editor when the component is reset. The
    /// cooldown lock flag is left unchanged here.
    /// </summary>
    public void Reset()
    {
        if (!gameObject.activeInHierarchy)
            return;

        mCooldown.fillAmount = 0;
        mButton.interactable = true;
        mIcon.material = Content.DefaultMaterialUI;
    }

    public void SetLockedByCooldown(bool state)
    {
        mLockedByCooldown = state;
    }
}
