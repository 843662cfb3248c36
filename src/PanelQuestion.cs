using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Yes/no dialog; each Set replaces the previous callbacks.
/// </summary>
public class PanelQuestion : Panel
{
	public delegate void EventYes();

	public delegate void EventNo();

	private Button mYes;

	private Button mNo;

	private Text mQuestion;

	private RectTransform mUnder;

	public override void Awake()
	{
		base.Awake();
		mRect.anchoredPosition = Vector2.zero;
		mYes = base.transform.Find("Yes").GetComponent<Button>();
		mNo = base.transform.Find("No").GetComponent<Button>();
		mQuestion = base.transform.Find("Question").GetComponent<Text>();
	}

	/// <summary>
	/// Listeners are cleared before adding, so a reused dialog never fires old callbacks. A null no
	/// makes the No button just close the dialog.
	/// </summary>
	public void Set(string question, EventYes yes, EventNo no, RectTransform under)
	{
		mQuestion.text = question;
		mYes.onClick.RemoveAllListeners();
		mYes.onClick.AddListener(delegate
		{
			yes();
		});
		mNo.onClick.RemoveAllListeners();
		if (no != null)
		{
			mNo.onClick.AddListener(delegate
			{
				no();
			});
		}
		else
		{
			mNo.onClick.AddListener(Hide);
		}
		mUnder = under;
	}

	/// <summary>
	/// When opened over another panel, the black screen goes back under that panel instead of
	/// turning off.
	/// </summary>
	public override void Hide()
	{
		HideSilent();
		if (mUnder != null)
		{
			ManagerUI.SetBlackScreen(state: true, mUnder);
		}
		else
		{
			ManagerUI.SetBlackScreen(state: false, mRect);
		}
	}
}
