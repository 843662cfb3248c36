/*
 * Shows a friendly NPC's question with yes and no answers. Set must come before Show, because it
 * stores the NPC and rewires the yes button. Show blocks the screen and runs a coroutine that aims
 * the camera at the NPC, hides the main panel and types the question out. Either answer restores
 * the main panel, the camera and the NPC's bar, and Hide then unblocks the screen and forgets the
 * NPC.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Panel, show when was interactwith FriendlyNPC
/// </summary>
public class PanelDialogue : Panel
{
    public delegate void EventYes();

    private FriendlyNPC mFriendly;
    private Text mInfo;
    private Button mYes;
    private Button mNo;
    private Text mYesText;
    private Text mNoText;

    public string NPCName
    {
        // Null when no NPC is set, which is the state after Hide.
        get { return mFriendly != null ? mFriendly.name : null; }
    }

    public PanelDialogue()
    {
        
    }

    public override void Awake()
    {
        base.Awake();
        mInfo = transform.Find("Info").GetComponent<Text>();
        mYes = transform.Find("Yes").GetComponent<Button>();
        mNo = transform.Find("No").GetComponent<Button>();
        mYesText = mYes.transform.Find("Text").GetComponent<Text>();
        mNoText = mNo.transform.Find("Text").GetComponent<Text>();

        // Only the no button is wired once here; the yes button is rewired in each Set because its
        // extra callback changes per conversation.
        mNo.onClick.AddListener(onNo);
    }

    public override void Show()
    {
        ShowSilent();
        StartCoroutine(StartDialogue());
        ManagerUI.BlockScreen(true);
    }

    public override void Hide()
    {
        HideSilent();
        ManagerUI.BlockScreen(false);
        mFriendly = null;
    }

    public void Set(FriendlyNPC friendly, EventYes yes)
    {
        mInfo.text = string.Empty;
        mFriendly = friendly;
        // Clearing first stops callbacks from earlier conversations from firing again. onYes is
        // added before the caller's callback, so the panel has already closed and mFriendly is
        // null by the time that callback runs.
        mYes.onClick.RemoveAllListeners();
        mYes.onClick.AddListener(onYes);
        mYes.onClick.AddListener(()=> yes());
    }

    private IEnumerator StartDialogue()
    {
        CameraController.SetTarget(mFriendly.transform);
    
        ManagerUI.GetPanel<PanelMain>().Hide();
        
        mFriendly.mCharacterBar.SetCanvasVisible(false);
        mFriendly.SetSelected(true);

        string dialogue = string.Empty;
        string sentence = Language.GetString(mFriendly.mData.Question);

        // Each wait lasts at least one frame, so a 50-character question takes at least 50 frames
        // to appear.
        for (int i = 0; i < sentence.Length; i++)
        {
            yield return new WaitForSeconds(0.01f);
            dialogue += sentence[i];
            mInfo.text = dialogue;
        }

        yield return new WaitForSeconds(0.2f);
    }

    private void SetButtons(bool enabled)
    {
        mYes.interactable = enabled;
        mNo.interactable = enabled;
        mYesText.color = enabled ? ManagerUI.mNormalTextColor : ManagerUI.mDisableTextColor;
        mNoText.color = enabled ? ManagerUI.mNormalTextColor : ManagerUI.mDisableTextColor;
    }

    private void onYes()
    {
        ManagerUI.GetPanel<PanelMain>().ShowSilent();

        CameraController.SetNoTarget();

        mFriendly.mCharacterBar.SetCanvasVisible(true);
        mFriendly.SetSelected(false);

        Hide();
    }

    private void onNo()
    {
        ManagerUI.GetPanel<PanelMain>().ShowSilent();

        CameraController.SetNoTarget();

        mFriendly.mCharacterBar.SetCanvasVisible(true);
        mFriendly.SetSelected(false);

        Hide();
    }
}
