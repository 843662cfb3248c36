/*
 * Shows the player's gold and diamond counts at the top of the screen. Refresh rewrites both
 * numbers and can replay a pop animation on either one. Awake and Start here do not call the base
 * versions.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelTop : Panel
{
    private Text mDiamond;
    private Text mGold;
    private Text mLastAdd;
    private Animator mGoldAnimator;
    private Animator mDiamondAnimator;

    public override void Awake()
    {
        mDiamond = transform.Find("Diamond/Count").GetComponent<Text>();
        mGold = transform.Find("Gold/Count").GetComponent<Text>();
        mGoldAnimator = transform.Find("Gold").GetComponent<Animator>();
        mDiamondAnimator = transform.Find("Diamond").GetComponent<Animator>();
    }

    public override void Start()
    {
        Refresh(false, false);
    }

    public void Refresh(bool animGold, bool animDiamonds)
    {
        mDiamond.text = Player.Instance.Diamonds.ToString();
        mGold.text = Player.Instance.Gold.ToString();

        if (animGold)
        {
            // Rebind resets the animator, so Play restarts the animation from the beginning even
            // if it is mid-play.
            mGoldAnimator.Rebind();
            mGoldAnimator.Play("GoldCount");
        }

        if (animDiamonds)
        {
            mDiamondAnimator.Rebind();
            // Diamonds use the same "GoldCount" state name as gold.
            mDiamondAnimator.Play("GoldCount");
        }
    }

    public void OnIAPClick()
    {
        ManagerUI.GetPanel<PanelIAP>().Show();
    }
}
