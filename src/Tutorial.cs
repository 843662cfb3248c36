/*
 * Runs a scripted first-play walkthrough as a queue of coroutine steps. Each step locks the
 * interface, points an arrow at one control and waits for the player to act. When GameEventManager
 * raises DataLoaded, OnDataLoaded either tears the object down, if IsActive is already false, or
 * caches the tutorial panel and world arrow, fills the queue in a fixed order and starts it. Most
 * steps disable buttons scene-wide, re-enable only the next target, poll panel visibility or game
 * state once per frame, and finish with callback(true). The public flags CanDragItems,
 * CanDeselectItemPreview and DamageInFight are toggled by the steps and reset to true on teardown.
 * When the queue completes, IsActive is cleared, a save is requested and the object destroys
 * itself.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using NodeCanvas.Framework;
using NodeCanvas.StateMachines;
using DG.Tweening;
using Analytics = UnityEngine.Analytics;

/// <summary>
/// The steps are coroutines taking a UnityAction&lt;bool&gt;, and every one of them ends by calling
/// it with true. Later steps assume the panels and scene state that the earlier ones left behind.
/// </summary>
[Serializable]
public class Tutorial : QueueCoroutine 
{
    /// <summary>
    /// Assigned in Awake without checking for an existing instance, so the most recently awakened
    /// Tutorial replaces any earlier one.
    /// </summary>
    public static Tutorial Instance;

    /// <summary>
    /// Guards OnDataLoaded so that a second DataLoaded event does not rebuild and restart the
    /// queue. Because it is NonSerialized, it starts false on every run.
    /// </summary>
    [NonSerialized]
    public bool Initialized = false;
    /// <summary>
    /// Unlike the flags around it, this one is not marked NonSerialized. Its value when data loads
    /// decides whether the tutorial runs at all, and OnQueueCompleted sets it false before
    /// requesting a save.
    /// </summary>
    public bool IsActive = true;
    /// <summary>
    /// Starts false because it is NonSerialized and has no initializer. Steps switch it on only
    /// while a drag is being taught and switch it off once the drag has happened. Destroy sets it
    /// to true.
    /// </summary>
    [NonSerialized]
    public bool CanDragItems;
    /// <summary>
    /// Also starts false. The AlchemyTutorial and FightCoroutine steps set it false while a preview
    /// must stay open, and several steps set it back to true. Destroy leaves it true.
    /// </summary>
    [NonSerialized]
    public bool CanDeselectItemPreview;
    /// <summary>
    /// Mirrors the active argument of SetFightingCharactersActive, so it is false whenever the
    /// fight is frozen for a lesson.
    /// </summary>
    [NonSerialized]
    public bool DamageInFight = true;

    /// <summary>
    /// Cached in OnDataLoaded and fetched again in World and FightCoroutine, because those steps
    /// run after a scene change.
    /// </summary>
    PanelTutorial _panelTutorial;
    /// <summary>
    /// Child named ArrowWorld. The two SetArrowWorld overloads move it and show or hide it.
    /// </summary>
    Transform _arrowWorld;
    bool _okClicked;

    /// <summary>
    /// Subscribes to queue completion and to DataLoaded before anything can start.
    /// DontDestroyOnLoad keeps this object alive across the scene loads that the World and
    /// FightCoroutine steps wait for.
    /// </summary>
    void Awake() 
    {
        Instance = this;
        QueueCompleted += OnQueueCompleted;
        GameEventManager.AddListener(GameEventManager.Event.DataLoaded, OnDataLoaded);
        DontDestroyOnLoad(this);
    }

    /// <summary>
    /// Runs on every DataLoaded event, but it does its work only the first time.
    /// </summary>
    void OnDataLoaded ()
    {
        if (!Initialized)
        {
            // A tutorial already marked inactive is skipped: the teardown restores the permissive
            // flags and removes the object.
            if (!IsActive)
                Destroy();
            else
            {
                // These must be cached before StartQueue, because StartTutorial uses
                // _panelTutorial and SetArrowWorld right away.
                _panelTutorial = ManagerUI.GetPanel<PanelTutorial>();
                _arrowWorld = transform.Find("ArrowWorld");
                // The queue is filled first and started second. Starting it before InitializeQueue
                // would begin with no steps.
                InitializeQueue();
                StartQueue();
                Initialized = true;
            }
        }
    }

    /// <summary>
    /// Takes no arguments, so the call Destroy(gameObject) inside it resolves to
    /// UnityEngine.Object.Destroy and does not recurse.
    /// </summary>
    void Destroy ()
    {
        // Puts all three switches back to true so gameplay is not left locked after a skip or
        // after completion.
        CanDragItems = true;
        CanDeselectItemPreview = true;
        DamageInFight = true;
        Destroy(gameObject);
        GameEventManager.RemoveListener(GameEventManager.Event.DataLoaded);
    }

    /// <summary>
    /// IsActive is cleared before the save request is dispatched. After that, the same teardown
    /// used for a skipped tutorial runs.
    /// </summary>
    void OnQueueCompleted ()
    {
        IsActive = false;
        GameEventManager.Dispatch(GameEventManager.Event.RequestSaveData);
        Destroy();
    }

    /// <summary>
    /// Adds 13 steps in play order, and the order matters. For example, PanelFarmBuy expects the
    /// PanelBuy that ShowFarm waited for. World waits for the "World" scene that LoadWorld's button
    /// leads to. FightCoroutine waits for the fight scene that World's FightButton leads to.
    /// </summary>
    public override void InitializeQueue ()
    {
        AddToQueue(StartTutorial);
        AddToQueue(ShowFarm);
        AddToQueue(PanelFarmBuy);
        AddToQueue(PanelInventory);
        AddToQueue(FarmUse);
        AddToQueue(SellItem);
        AddToQueue(AlchemyTutorial);
        AddToQueue(PanelAlchemy);
        AddToQueue(Crafting);
        AddToQueue(CharacterRecruit);
        AddToQueue(LoadWorld);
        AddToQueue(World);
        AddToQueue(FightCoroutine);
    }

    /// <summary>
    /// Sets localPosition, so the coordinates are relative to this object's transform. Callers pair
    /// this with the bool overload in whichever order they need.
    /// </summary>
    void SetArrowWorld (Vector3 position)
    {
        _arrowWorld.localPosition = position;
    }

    /// <summary>
    /// Shows or hides the arrow object without changing its position.
    /// </summary>
    void SetArrowWorld (bool status)
    {
        _arrowWorld.gameObject.SetActive(status);
    }

#region TUTORIALDIALOG
    /// <summary>
    /// Waits for the GDPR panel and then the language panel to close, so the texts below use the
    /// chosen language. It then shows four messages, each dismissed with OK, and releases the
    /// screen.
    /// </summary>
    IEnumerator StartTutorial (UnityAction<bool> callback)
    {
        Analytics.Analytics.CustomEvent("StartTutorial");
        SetArrowWorld(false);
        // Show is followed by a poll of activeInHierarchy once per frame. The step moves on the
        // first frame the panel is inactive, and immediately if it closes before the check.
        ManagerUI.GetPanel<PanelGDPR>().Show();
        while (ManagerUI.GetPanel<PanelGDPR>().gameObject.activeInHierarchy)
            yield return new WaitForEndOfFrame();
        ManagerUI.GetPanel<PanelSelectLanguage>().Show();
        while (ManagerUI.GetPanel<PanelSelectLanguage>().gameObject.activeInHierarchy)
            yield return new WaitForEndOfFrame();
        _panelTutorial.SetArrow2D(Vector3.zero);
        _panelTutorial.SetBlockScreens(true, false);
        _panelTutorial.SetPosition(new Vector2(150f, 0f));
        _panelTutorial.SetText(Language.GetString(TranslateState.T1));
        _panelTutorial.Show();
        // ClickOk is passed as a method group, so WaitUntil evaluates it every frame and resumes
        // on the first frame it returns true.
        yield return new WaitUntil(_panelTutorial.ClickOk);
        _panelTutorial.SetText(Language.GetString(TranslateState.T2));
        yield return new WaitUntil(_panelTutorial.ClickOk);
        _panelTutorial.SetText(Language.GetString(TranslateState.T3));
        yield return new WaitUntil(_panelTutorial.ClickOk);
        _panelTutorial.SetText(Language.GetString(TranslateState.T4));
        yield return new WaitUntil(_panelTutorial.ClickOk);
        // Hides the dialogue window and the dwarf and changes the block screens before handing
        // control to the next step.
        _panelTutorial.SetContentWindowActive(false);
        _panelTutorial.SetDwarfActive(false);
        _panelTutorial.SetBlockScreens(false, true);
        callback(true);
    }
#endregion
#region SHOW FARM
    /// <summary>
    /// Moves the camera to TutorialFarmPivot, explains the farm, then turns to Character3 and
    /// funnels the player through its dialogue into PanelBuy.
    /// </summary>
    IEnumerator ShowFarm (UnityAction<bool> callback)
    {
        Analytics.Analytics.CustomEvent("ShowFarm");
        // GameObject.Find matches only active objects, so TutorialFarmPivot must be active in the
        // loaded scene.
        CameraController.SetTarget(GameObject.Find("TutorialFarmPivot").transform);
        yield return new WaitForSeconds(2f);
        _panelTutorial.SetPosition(new Vector2(-322f, -82f));
        _panelTutorial.SetContentWindowActive(true);
        SetArrowWorld(true);
        SetArrowWorld(new Vector3(-15.11f, 0f, -5.45f));
        _panelTutorial.SetText(Language.GetString(TranslateState.T5));
        yield return new WaitUntil(_panelTutorial.ClickOk);
        _panelTutorial.SetText(Language.GetString(TranslateState.T6));
        yield return new WaitUntil(_panelTutorial.ClickOk);
        // The OK button is hidden from here on, so the step can only advance through the player's
        // own taps.
        CameraController.SetTarget(GameObject.Find("Character3").transform);
        _panelTutorial.SetButtonOkActive(false);
        _panelTutorial.SetText(Language.GetString(TranslateState.T7));
        SetArrowWorld(new Vector3(-20.1f, 3.6f, -5f));
        yield return new WaitForSeconds(1.5f);
        // Freezes the camera, disables every active button and the cauldron and anvil colliders,
        // then re-enables only Character3's button, so that button is the single tappable target.
        CameraController.SetStatus(false);
        _panelTutorial.SetBlockScreens(false, false);
        SetAllSceneButtonsActive(false);
        SetAlchemyCauldronActive(false);
        SetCraftingAnvilActive(false);
        GameObject.Find("Character3").GetComponentInChildren<Button>().interactable = true;
        PanelDialogue pd = ManagerUI.GetPanel<PanelDialogue>();
        // Waits until PanelDialogue becomes active.
        while (!pd.gameObject.activeInHierarchy)
            yield return new WaitForEndOfFrame();
        _panelTutorial.SetBlockScreens(false, false);
        _panelTutorial.SetContentWindowActive(false);
        // The button sweep is repeated now because FindObjectsOfType skips inactive objects. The
        // dialogue's buttons did not exist in the earlier sweep and come up enabled.
        SetAllSceneButtonsActive(false);
        SetArrowWorld(false);
        // The arrow is anchored to the dialogue's Yes button and offset 80 units upward.
        _panelTutorial.SetArrow2D(pd.transform.Find("Yes").transform as RectTransform, new Vector3(0f, 80f));
        pd.transform.Find("Yes").GetComponent<Button>().interactable = true;
        PanelBuy pb = ManagerUI.GetPanel<PanelBuy>();
        // Ends as soon as PanelBuy opens and leaves it open for PanelFarmBuy.
        while (!pb.gameObject.activeInHierarchy)
            yield return new WaitForEndOfFrame();
        callback(true);
    }

    /// <summary>
    /// Walks the player through buying the first grid entry: preview, choose a count, confirm,
    /// close the shop, then tap the main Inventory button.
    /// </summary>
    IEnumerator PanelFarmBuy (UnityAction<bool> callback)
    {
        Analytics.Analytics.CustomEvent("PanelFarmBuy");
        _panelTutorial.SetArrow2D(Vector3.zero, false);
        SetAllSceneButtonsActive(false);
        // Only grid child 0 is enabled. The scroll view is disabled so the list cannot move away
        // from the arrow's fixed coordinates.
        GameObject.Find("PanelBuy").
            GetComponentInChildren<GridLayoutGroup>().transform.GetChild(0).GetComponent<Button>().interactable = true;
        GameObject.Find("PanelBuy/BuyTab/ScrollView").GetComponent<ScrollRect>().enabled = false;
        _panelTutorial.SetArrow2D(new Vector3(-130f, 212f));
        PanelPreview pp = ManagerUI.GetPanel<PanelPreview>();
        while (!pp.gameObject.activeInHierarchy)
            yield return new WaitForEndOfFrame();
        // Each wait below is followed by a new arrow position for the next control in the purchase
        // flow.
        _panelTutorial.SetArrow2D(new Vector3(-120f, 0f), true, 90f);
        PanelBuyCount pbc = ManagerUI.GetPanel<PanelBuyCount>();
        while (!pbc.gameObject.activeInHierarchy)
            yield return new WaitForEndOfFrame();
        // A new sweep catches the buttons of the PanelBuyCount that has just appeared. Only its Ok
        // button is re-enabled.
        SetAllSceneButtonsActive(false);
        _panelTutorial.SetArrow2D(new Vector3(105f, -123f), true, 180f);
        pbc.transform.Find("Ok").GetComponent<Button>().interactable = true;
        // Waits for the count panel to close, then moves on to closing PanelBuy itself.
        while (pbc.gameObject.activeInHierarchy)
            yield return new WaitForEndOfFrame();
        PanelBuy pb = ManagerUI.GetPanel<PanelBuy>();
        _panelTutorial.SetArrow2D(new Vector3(270f, 223f), true, 270f);
        pb.transform.Find("ButtonClose").GetComponent<Button>().interactable = true;
        while (pb.gameObject.activeInHierarchy)
            yield return new WaitForEndOfFrame();
        // Leaves the arrow on PanelMain/Inventory and enables that button. PanelInventory waits
        // for the inventory to open.
        _panelTutorial.SetArrow2D(GameObject.Find("PanelMain/Inventory").transform as RectTransform, new Vector3(0f, 80f));
        GameObject.Find("PanelMain/Inventory").GetComponent<Button>().interactable = true;
        callback(true);
    }

    /// <summary>
    /// Has the player open the first inventory item's preview. It restores camera control and, once
    /// the inventory closes, points the world arrow back at the farm spot used in ShowFarm.
    /// </summary>
    IEnumerator PanelInventory (UnityAction<bool> callback)
    {
        Analytics.Analytics.CustomEvent("PanelInventory");
        PanelInventory pi = ManagerUI.GetPanel<PanelInventory>();
        while (!pi.gameObject.activeInHierarchy)
            yield return new WaitForEndOfFrame();
        SetAllSceneButtonsActive(false);
        // Empty slots stop receiving raycasts, so only filled slots can be tapped. After that,
        // only slot 0's button is enabled.
        SetAllNoDataInventoryItemsInavtive();
        ManagerUI.GetPanel<PanelInventory>().transform.Find("Items").GetChild(0).GetComponent<Button>().interactable = true;
        _panelTutorial.SetArrow2D(new Vector3(-170f, 123f));
        PanelPreview pp = ManagerUI.GetPanel<PanelPreview>();
        while (!pp.gameObject.activeInHierarchy)
            yield return new WaitForEndOfFrame();
        _panelTutorial.SetArrow2D(new Vector3(-160f, -76f), true, 90f);
        // Camera control comes back here, while the inventory is still open.
        CameraController.SetStatus(true);
        while (pi.gameObject.activeInHierarchy)
            yield return new WaitForEndOfFrame();
        SetArrowWorld(true);
        // These are the same local coordinates as in ShowFarm, so the arrow returns to the farm.
        SetArrowWorld(new Vector3(-15.11f, 0f, -5.45f));
        _panelTutorial.SetArrow2D(Vector3.zero);
        callback(true);
    }

    /// <summary>
    /// Waits until the selected seeds are cleared. It then waits for any plot to report IsReady,
    /// points at that plot and waits until it is no longer ready.
    /// </summary>
    IEnumerator FarmUse (UnityAction<bool> callback)
    {
        Analytics.Analytics.CustomEvent("FarmUse");
        
        // Polls a static field each frame and continues once it is null.
        while (Farm.mSelectedSeeds != null)
            yield return new WaitForEndOfFrame();
        SetArrowWorld(false);
        _panelTutorial.SetPosition(new Vector2(-383f, -146f));
        _panelTutorial.SetContentWindowActive(true);
        _panelTutorial.SetText(Language.GetString(TranslateState.T8));
        CameraController.SetStatus(false);
        // The second Find runs in the same frame with no yield in between, so it returns the same
        // first ready plot that ended the loop.
        while (Farm.Instance.FarmGround.Find(fg => fg.IsReady) == null)
            yield return new WaitForEndOfFrame();
        FarmGround ground = Farm.Instance.FarmGround.Find(fg => fg.IsReady);
        // Adds 0.6 to the plot's y and passes the result to the local-position overload.
        SetArrowWorld(ground.transform.position + new Vector3(0f, 0.6f, 0f));
        SetArrowWorld(true);
        _panelTutorial.SetText(Language.GetString(TranslateState.T9));
        // Holds the step until the player acts on that particular plot and it stops reporting
        // IsReady.
        while (ground.IsReady)
            yield return new WaitForEndOfFrame();
        callback(true);
    }
        
    /// <summary>
    /// Returns to Character3 to sell an item. The player opens the sell tab, drags an item from the
    /// inventory into the sell list, confirms the question and reads a closing message.
    /// </summary>
    IEnumerator SellItem (UnityAction<bool> callback)
    {
        Analytics.Analytics.CustomEvent("SellItem");
        SetAllSceneButtonsActive(false);
        CameraController.SetStatus(true);
        CameraController.SetTarget(GameObject.Find("Character3").transform);
        _panelTutorial.SetButtonOkActive(false);
        _panelTutorial.SetText(Language.GetString(TranslateState.T10));
        // This point is 0.4 higher on y than the ShowFarm position for the same character.
        SetArrowWorld(new Vector3(-20.1f, 4f, -5f));
        yield return new WaitForSeconds(1.5f);
        CameraController.SetStatus(false);
        _panelTutorial.SetBlockScreens(false, false);
        GameObject.Find("Character3").GetComponentInChildren<Button>().interactable = true;
        PanelDialogue pd = ManagerUI.GetPanel<PanelDialogue>();
        while (!pd.gameObject.activeInHierarchy)
            yield return new WaitForEndOfFrame();
        _panelTutorial.SetContentWindowActive(false);
        SetAllSceneButtonsActive(false);
        SetArrowWorld(false);
        _panelTutorial.SetArrow2D(pd.transform.Find("Yes").transform as RectTransform, new Vector3(0f, 80f));
        pd.transform.Find("Yes").GetComponent<Button>().interactable = true;
        PanelBuy pb = ManagerUI.GetPanel<PanelBuy>();
        while (!pb.gameObject.activeInHierarchy)
            yield return new WaitForEndOfFrame();
        // PanelBuy has just opened, so a new sweep catches its buttons. Only ButtonSell is
        // re-enabled.
        SetAllSceneButtonsActive(false);
        pb.transform.Find("ButtonSell").GetComponent<Button>().interactable = true;
        _panelTutorial.SetArrow2D(new Vector3(-318f, -105f), true, 90f);
        PanelInventory pi = ManagerUI.GetPanel<PanelInventory>();
        while (!pi.gameObject.activeInHierarchy)
            yield return new WaitForEndOfFrame();
        _panelTutorial.SetArrow2D(new Vector3(64f, 46f), true, 180f);
        // Dragging is allowed only for this lesson, and deselecting the preview is allowed as
        // well.
        CanDragItems = true;
        CanDeselectItemPreview = true;
        // SetLoops(-1) repeats both tweens forever, sweeping the arrow along the drag path. They
        // are killed as soon as an item arrives. Otherwise they would keep overriding every later
        // SetArrow2D position.
        Tweener arrowMove = _panelTutorial.Arrow2D.DOLocalMove(new Vector3(-320f, 46f), 3f).SetLoops(-1);
        Tweener arrowTurn = _panelTutorial.Arrow2D.DORotateQuaternion(Quaternion.Euler(0f, 0f, 270f), 3f).SetLoops(-1);
        _panelTutorial.SetPosition(new Vector2(296f, -175f));
        _panelTutorial.SetContentWindowActive(true);
        _panelTutorial.SetText(Language.GetString(TranslateState.T11));
        // The sell list is expected to start empty, so its first child marks the moment the drag
        // succeeded.
        RectTransform panelBuyContent = ManagerUI.GetPanel<PanelBuy>().transform.Find("SellTab/ScrollView/SellViewport/Content") as RectTransform;
        while (panelBuyContent.childCount == 0)
            yield return new WaitForEndOfFrame();
        // Dragging is switched off again as soon as the first item lands.
        CanDragItems = false;
        arrowMove.Kill();
        arrowTurn.Kill();
        _panelTutorial.SetArrow2D(new Vector3(-262f, -188f), true, 90f);
        _panelTutorial.SetContentWindowActive(false);
        PanelQuestion pq = ManagerUI.GetPanel<PanelQuestion>();
        while (!pq.gameObject.activeInHierarchy)
            yield return new WaitForEndOfFrame();
        SetAllSceneButtonsActive(false);
        // The arrow is anchored to the question's Yes button, 80 units below and turned 180.
        _panelTutorial.SetArrow2D(pq.transform.Find("Yes").transform as RectTransform, new Vector3(0f, -80f), true, 180f);
        pq.transform.Find("Yes").GetComponent<Button>().interactable = true;
        while (pq.gameObject.activeInHierarchy)
            yield return new WaitForEndOfFrame();
        _panelTutorial.SetArrow2D(Vector3.zero);
        _panelTutorial.SetPosition(Vector3.zero);
        _panelTutorial.SetBlockScreens(false, false);
        _panelTutorial.SetContentWindowActive(true);
        _panelTutorial.SetButtonOkActive(true);
        _panelTutorial.SetText(Language.GetString(TranslateState.T12));
        yield return new WaitUntil(_panelTutorial.ClickOk);
        // Closes the inventory before the next step starts.
        pi.Hide();
        callback(true);

    }
    #endregion
#region ALCHEMY
    /// <summary>
    /// Sends the player to Character2 to buy grid entry 6 through the recipe preview and a
    /// confirmation. It then points the world arrow at the cauldron and turns on only the
    /// cauldron's collider.
    /// </summary>
    IEnumerator AlchemyTutorial (UnityAction<bool> callback)
    {
        Analytics.Analytics.CustomEvent("AlchemyTutorial");
        // The cauldron collider is also disabled in ShowFarm. It stays off until the end of this
        // step, so it cannot be used earlier.
        SetAlchemyCauldronActive(false);
        _panelTutorial.SetContentWindowActive(false);
        _panelTutorial.SetBlockScreens(false, false);
        _panelTutorial.SetDwarfActive(false);
        // Shows the panel again because earlier steps changed its blocks and content.
        _panelTutorial.Show();
        CameraController.SetStatus(true);
        CameraController.SetTarget(GameObject.Find("Character2").transform);
        yield return new WaitForSeconds(1f);
        _panelTutorial.SetBlockScreens(false, true);
        _panelTutorial.SetContentWindowActive(true);
        _panelTutorial.SetButtonOkActive(true);
        _panelTutorial.SetText(Language.GetString(TranslateState.T13));
        yield return new WaitUntil(_panelTutorial.ClickOk);
        _panelTutorial.SetText(Language.GetString(TranslateState.T14));
        yield return new WaitUntil(_panelTutorial.ClickOk);
        SetArrowWorld(new Vector3(-13.93f, 1.4f, 0.86f));
        SetArrowWorld(true);
        CameraController.SetStatus(false);
        _panelTutorial.SetContentWindowActive(false);
        _panelTutorial.SetBlockScreens(false, false);
        SetAllSceneButtonsActive(false);
        GameObject.Find("Character2").GetComponentInChildren<Button>().interactable = true;
        PanelDialogue pd = ManagerUI.GetPanel<PanelDialogue>();
        while (!pd.gameObject.activeInHierarchy)
            yield return new WaitForEndOfFrame();
        SetAllSceneButtonsActive(false);
        SetArrowWorld(false);
        _panelTutorial.SetArrow2D(pd.transform.Find("Yes").transform as RectTransform, new Vector3(0f, 80f));
        pd.transform.Find("Yes").GetComponent<Button>().interactable = true;
        PanelBuy pb = ManagerUI.GetPanel<PanelBuy>();
        while (!pb.gameObject.activeInHierarchy)
            yield return new WaitForEndOfFrame();
        SetAllSceneButtonsActive(false);
        // Only entry 6 of the shop grid is enabled, and scrolling is locked so the arrow at fixed
        // coordinates stays on it.
        GameObject.Find("PanelBuy").
            GetComponentInChildren<GridLayoutGroup>().transform.GetChild(6).GetComponent<Button>().interactable = true;
        GameObject.Find("PanelBuy/BuyTab/ScrollView").GetComponent<ScrollRect>().enabled = false;
        _panelTutorial.SetArrow2D(new Vector3(-130f, -65f));
        PanelRecipePreview pp = ManagerUI.GetPanel<PanelRecipePreview>();
        while (!pp.gameObject.activeInHierarchy)
            yield return new WaitForEndOfFrame();
        // While the recipe preview is open, deselecting it is blocked.
        CanDeselectItemPreview = false;
        _panelTutorial.SetArrow2D(new Vector3(-14f, -305f), true, 90f);
        PanelQuestion pq = ManagerUI.GetPanel<PanelQuestion>();
        while (!pq.gameObject.activeInHierarchy)
            yield return new WaitForEndOfFrame();
        SetAllSceneButtonsActive(false);
        _panelTutorial.SetArrow2D(new Vector3(-109f, -130f), true, 180f);
        pq.transform.Find("Yes").GetComponent<Button>().interactable = true;
        while (pq.gameObject.activeInHierarchy)
            yield return new WaitForEndOfFrame();
        // PanelBuy is closed here, in code, rather than by the player.
        pb.Hide();
        _panelTutorial.SetArrow2D(Vector3.zero);
        SetArrowWorld(true);
        SetArrowWorld(new Vector3(-15.47f, 0f, 0.86f));
        _panelTutorial.SetPosition(new Vector2(363f, -137f));
        _panelTutorial.SetContentWindowActive(true);
        _panelTutorial.SetButtonOkActive(false);
        // The step ends with no OK button and the cauldron as the only new target. PanelAlchemy
        // picks up from the moment the alchemy panel opens.
        SetAlchemyCauldronActive(true);
        _panelTutorial.SetText(Language.GetString(TranslateState.T15));
        callback(true);
    }

    /// <summary>
    /// Inside the alchemy panel, the player drags the recipe from slot 0 into the Recipe slot. The
    /// code then grants ingredients, has the player place them until ButtonCook becomes
    /// interactable, and waits through PanelInfo. Finally it removes the recipe item.
    /// </summary>
    IEnumerator PanelAlchemy (UnityAction<bool> callback)
    {
        Analytics.Analytics.CustomEvent("PanelAlchemy");
        PanelAlchemy pa = ManagerUI.GetPanel<PanelAlchemy>();
        while (!pa.gameObject.activeInHierarchy)
            yield return new WaitForEndOfFrame();
        SetArrowWorld(false);
        _panelTutorial.SetText(Language.GetString(TranslateState.T16));
        SetAllSceneButtonsActive(false);
        PanelInventory pi = ManagerUI.GetPanel<PanelInventory>();
        pi.transform.Find("Items").GetChild(0).GetComponent<Button>().interactable = true;
        _panelTutorial.SetArrow2D(new Vector3(162f, 105f));
        CanDragItems = true;
        CanDeselectItemPreview = true;
        // Unlike SellItem, only a looping move tween is started here, with no rotation. It is
        // killed once the recipe is placed.
        Tweener arrowMove = _panelTutorial.Arrow2D.DOLocalMove(new Vector3(-55f, -86f), 3f).SetLoops(-1);
        ManagerUI.GetPanel<PanelAlchemy>().transform.Find("Recipe").GetComponent<Button>().interactable = true;
        Item recipeItem = ManagerUI.GetPanel<PanelAlchemy>().transform.Find("Recipe").GetComponent<Item>();
        // Polls the Recipe slot's Item until its Data is set.
        while (recipeItem.Data == null)
            yield return new WaitForEndOfFrame();
        CanDragItems = false;
        _panelTutorial.SetArrow2D(Vector3.zero);
        arrowMove.Kill();
        _panelTutorial.SetButtonOkActive(true);
        _panelTutorial.SetText(Language.GetString(TranslateState.T17));
        yield return new WaitUntil(_panelTutorial.ClickOk);
        _panelTutorial.SetContentWindowActive(false);
        // The short delay lets the window hide before the items appear.
        yield return new WaitForSeconds(0.3f);
        // Three separate AddItem calls of 1 HealPlant, then one Heart. DOScale(1.5f, 0.4f).From()
        // makes slot 0's icon and then slot 1's icon shrink from 1.5 to their normal scale over
        // 0.4 s.
        pi.AddItem(ItemType.HealPlant, 1);
        pi.AddItem(ItemType.HealPlant, 1);
        pi.AddItem(ItemType.HealPlant, 1);
        pi.mItems[0].transform.Find("Icon").DOScale(1.5f, 0.4f).From();
        // The 0.8 s pauses outlast each 0.4 s pop, so the two animations do not overlap.
        yield return new WaitForSeconds(0.8f);
        pi.AddItem(ItemType.Heart, 1);
        pi.mItems[1].transform.Find("Icon").DOScale(1.5f, 0.4f).From();
        yield return new WaitForSeconds(0.8f);
        _panelTutorial.SetContentWindowActive(true);
        _panelTutorial.SetButtonOkActive(false);
        _panelTutorial.SetText(Language.GetString(TranslateState.T18));
        SetAllNoDataInventoryItemsInavtive();
        // Slots 0, 1 and 2 are enabled after the empty slots are made unclickable.
        for (int i = 0; i < 3; i++)
            pi.transform.Find("Items").GetChild(i).GetComponent<Button>().interactable = true;
        CanDragItems = true;
        // The placed recipe is pinned so the dragging that is allowed again cannot move it out.
        recipeItem.IsDraggable = false;
        Button btnCook = ManagerUI.GetPanel<PanelAlchemy>().transform.Find("ButtonCook").GetComponent<Button>();
        // Polls the cook button's interactable state each frame.
        while (!btnCook.interactable)
            yield return new WaitForEndOfFrame();
        CanDragItems = false;
        _panelTutorial.SetArrow2D(new Vector3(-433f, -158f), true, 90f);
        _panelTutorial.SetContentWindowActive(false);
        PanelInfo pinf = ManagerUI.GetPanel<PanelInfo>();
        while (!pinf.gameObject.activeInHierarchy)
            yield return new WaitForEndOfFrame();
        _panelTutorial.SetArrow2D(new Vector3(110f, -143f), true, 180f);
        while (pinf.gameObject.activeInHierarchy)
            yield return new WaitForEndOfFrame();
        pi.Hide();
        _panelTutorial.SetArrow2D(Vector3.zero);
        // Runs after the inventory is hidden and uses the recipe slot's Data.
        pi.RemoveItem(recipeItem.Data);

        callback(true);
    }

    /// <summary>
    /// A single explanation step. It aims the camera at Anvil, shows the world arrow at a fixed
    /// point, waits for OK and hides the arrow.
    /// </summary>
    IEnumerator Crafting (UnityAction<bool> callback)
    {
        Analytics.Analytics.CustomEvent("Crafting");
        SetAllSceneButtonsActive(false);
        CameraController.SetStatus(true);
        CameraController.SetTarget(GameObject.Find("Anvil").transform);
        _panelTutorial.SetBlockScreens(false, true);
        _panelTutorial.SetContentWindowActive(true);
        _panelTutorial.SetPosition(new Vector2(330f, 0f));
        SetArrowWorld(true);
        SetArrowWorld(new Vector3(-10.5f, 0f, 7.2f));
        _panelTutorial.SetButtonOkActive(true);
        _panelTutorial.SetText(Language.GetString(TranslateState.T18U));
        yield return new WaitUntil(_panelTutorial.ClickOk);
        SetArrowWorld(false);
        callback(true);
    }
#endregion
#region CHARACTERS RECRUIT
    /// <summary>
    /// Covers recruiting the first character and tapping it again until it is Active. It then
    /// visits CityHero_1 and Falgrim's choice panel, opens Skills, returns and opens Equipment, and
    /// waits for Equipment to close.
    /// </summary>
    IEnumerator CharacterRecruit (UnityAction<bool> callback)
    {
        Analytics.Analytics.CustomEvent("CharacterRecruit");
        CameraController.SetStatus(false);
        SetAlchemyCauldronActive(false);
        _panelTutorial.SetContentWindowActive(true);
        _panelTutorial.SetDwarfActive(false);
        _panelTutorial.Show();
        _panelTutorial.SetArrow2D(Vector3.zero);
        _panelTutorial.SetButtonOkActive(true);
        _panelTutorial.SetPosition(Vector3.zero);
        _panelTutorial.SetBlockScreens(false, true);
        _panelTutorial.SetText(Language.GetString(TranslateState.T19));
        yield return new WaitUntil(_panelTutorial.ClickOk);
        _panelTutorial.SetContentWindowActive(false);
        _panelTutorial.SetBlockScreens(false, false);
        // PanelMain/Character is the only button enabled. Its panel, PanelCharacterBuy, is awaited
        // next.
        _panelTutorial.SetArrow2D(GameObject.Find("PanelMain/Character").transform as RectTransform, new Vector3(0f, 80f));
        SetAllSceneButtonsActive(false);
        GameObject.Find("PanelMain/Character").GetComponent<Button>().interactable = true;
        PanelCharacterBuy pcb = ManagerUI.GetPanel<PanelCharacterBuy>();
        while (!pcb.gameObject.activeInHierarchy)
            yield return new WaitForEndOfFrame();
        SetAllSceneButtonsActive(false);
        _panelTutorial.SetArrow2D(new Vector3(-250f, 100f), true, 90f);
        // Locks scrolling so that the first CharacterItem, the only enabled one, stays under the
        // fixed arrow.
        pcb.transform.Find("ScrollView").GetComponent<ScrollRect>().enabled = false;
        CharacterItem characterItem = pcb.GetComponentsInChildren<CharacterItem>()[0];
        characterItem.GetComponent<Button>().interactable = true;
        PanelRecruit pr = ManagerUI.GetPanel<PanelRecruit>();
        while (!pr.gameObject.activeInHierarchy)
            yield return new WaitForEndOfFrame();
        SetAllSceneButtonsActive(false);
        _panelTutorial.SetArrow2D(new Vector3(43f, -156f), true, 90f);
        pr.transform.Find("Recruit").GetComponent<Button>().interactable = true;
        // The include-inactive flag in the helper also enables skill buttons that are hidden at
        // this moment.
        SetCanvasGameObjectChildButtonsActive("PanelRecruit/Skills", true);
        PanelQuestion pq = ManagerUI.GetPanel<PanelQuestion>();
        while (!pq.gameObject.activeInHierarchy)
            yield return new WaitForEndOfFrame();
        SetAllSceneButtonsActive(false);
        _panelTutorial.SetArrow2D(new Vector3(-109f, -128f), true, 180f);
        pq.transform.Find("Yes").GetComponent<Button>().interactable = true;
        while (pq.gameObject.activeInHierarchy)
            yield return new WaitForEndOfFrame();
        _panelTutorial.SetArrow2D(Vector3.zero);
        _panelTutorial.SetContentWindowActive(true);
        _panelTutorial.SetBlockScreens(false, true);
        _panelTutorial.SetText(Language.GetString(TranslateState.T20));
        yield return new WaitUntil(_panelTutorial.ClickOk);
        _panelTutorial.SetBlockScreens(false, false);
        _panelTutorial.SetContentWindowActive(false);
        _panelTutorial.SetArrow2D(new Vector3(-47f, 125f), true, 180f);
        // The same CharacterItem is enabled again. The step waits for its Active property to
        // become true.
        characterItem.GetComponent<Button>().interactable = true;
        while (!characterItem.Active)
            yield return new WaitForEndOfFrame();
        pcb.Hide();
        _panelTutorial.SetArrow2D(Vector3.zero);
        CameraController.SetStatus(true);
        CameraController.SetTarget(GameObject.Find("CityHero_1").transform);
        _panelTutorial.SetPosition(new Vector2(-334f, -145f));
        _panelTutorial.SetContentWindowActive(true);
        _panelTutorial.SetBlockScreens(false, true);
        _panelTutorial.SetText(Language.GetString(TranslateState.T21));
        yield return new WaitUntil(_panelTutorial.ClickOk);
        SetArrowWorld(new Vector3(-3f, 2.84f, 0f));
        SetArrowWorld(true);
        _panelTutorial.SetButtonOkActive(false);
        _panelTutorial.SetBlockScreens(false, false);
        _panelTutorial.SetText(Language.GetString(TranslateState.T22));
        // Falgrim's child button becomes the target. The earlier button sweep is not repeated
        // here.
        GameObject.Find("Falgrim").GetComponentInChildren<Button>().interactable = true;
        PanelChoose pc = ManagerUI.GetPanel<PanelChoose>();
        while (!pc.gameObject.activeInHierarchy)
            yield return new WaitForEndOfFrame();
        SetArrowWorld(false);
        _panelTutorial.SetPosition(new Vector2(0f, -230f));
        _panelTutorial.SetText(Language.GetString(TranslateState.T23));
        SetAllSceneButtonsActive(false);
        _panelTutorial.SetArrow2D(new Vector3(-63f, -114f), true, 180f);
        pc.transform.Find("Skills").GetComponent<Button>().interactable = true;
        PanelSkills ps = ManagerUI.GetPanel<PanelSkills>();
        while (!ps.gameObject.activeInHierarchy)
            yield return new WaitForEndOfFrame();
        CanDeselectItemPreview = true;
        _panelTutorial.SetContentWindowActive(false);
        _panelTutorial.SetArrow2D(new Vector3(265f, 137f), true, 180f);
        // The loop keeps running while PanelSkills is open. On every frame that PanelPreview is
        // open, it disables the preview's ButtonsHolder buttons again, so a reopened preview is
        // handled too.
        while (ps.gameObject.activeInHierarchy)
        {
            if (ManagerUI.GetPanel<PanelPreview>().gameObject.activeInHierarchy)
                SetCanvasGameObjectChildButtonsActive("PanelPreview/ButtonsHolder", false);
            yield return new WaitForEndOfFrame();
        }
        // Re-shows the choice panel after Skills closes and enables only its Equipment button.
        pc.Show();
        SetAllSceneButtonsActive(false);
        pc.transform.Find("Equipment").GetComponent<Button>().interactable = true;
        _panelTutorial.SetContentWindowActive(true);
        _panelTutorial.SetText(Language.GetString(TranslateState.T24));
        _panelTutorial.SetArrow2D(new Vector3(61f, -116f), true, 180f);
        PanelEquipment pe = ManagerUI.GetPanel<PanelEquipment>();
        while (!pe.gameObject.activeInHierarchy)
            yield return new WaitForEndOfFrame();
        // The inventory close button is enabled so the equipment lesson can be exited.
        ManagerUI.GetPanel<PanelInventory>().transform.Find("ButtonClose").GetComponent<Button>().interactable = true;
        _panelTutorial.SetContentWindowActive(false);
        _panelTutorial.SetArrow2D(new Vector3(540f, 82f), true, 180f);
        while (pe.gameObject.activeInHierarchy)
            yield return new WaitForEndOfFrame();

        callback(true);
    }
#endregion
#region LOAD WORLD
    /// <summary>
    /// Shows one message and then leaves only PanelMain/World enabled. It returns at once, and
    /// World waits for the scene switch.
    /// </summary>
    IEnumerator LoadWorld (UnityAction<bool> callback)
    {
        Analytics.Analytics.CustomEvent("LoadWorld");
        CameraController.SetStatus(false);
        SetAlchemyCauldronActive(false);
        _panelTutorial.SetContentWindowActive(true);
        _panelTutorial.SetDwarfActive(false);
        _panelTutorial.Show();
        _panelTutorial.SetArrow2D(Vector3.zero);
        _panelTutorial.SetButtonOkActive(true);
        _panelTutorial.SetPosition(Vector3.zero);
        _panelTutorial.SetContentWindowActive(true);
        _panelTutorial.SetBlockScreens(false, true);
        _panelTutorial.SetText(Language.GetString(TranslateState.T25));
        yield return new WaitUntil(_panelTutorial.ClickOk);
        _panelTutorial.SetContentWindowActive(false);
        _panelTutorial.SetBlockScreens(false, false);
        _panelTutorial.SetArrow2D(GameObject.Find("PanelMain/World").transform as RectTransform, new Vector3(0f, 80f));
        SetAllSceneButtonsActive(false);
        GameObject.Find("PanelMain/World").GetComponent<Button>().interactable = true;
        
        callback(true);
    }

    /// <summary>
    /// Runs after the World scene loads. It jumps the camera to a wide view, zooms in over 4 s, and
    /// has the player turn on the Hunting toggle and tap the first hunting button. It explains the
    /// settings panel and leaves only its FightButton enabled.
    /// </summary>
    IEnumerator World (UnityAction<bool> callback)
    {
        Analytics.Analytics.CustomEvent("World");
        // Compares against the exact scene name "World" every frame.
        while (Player.CurrentScene != "World")
            yield return new WaitForEndOfFrame();
        // The panel and arrow are fetched again here because the cached references were found
        // before the scene change.
        _panelTutorial = ManagerUI.GetPanel<PanelTutorial>();
        _arrowWorld = transform.Find("ArrowWorld");
        // With 0 duration, the camera snaps to ortho size 12 at x 1, z -5 and keeps its current y.
        Camera.main.DOOrthoSize(12f, 0f);
        Camera.main.transform.DOMove(new Vector3(1f,Camera.main.transform.position.y, -5f), 0f);
        CameraController.SetStatus(false);
        _panelTutorial.Show();
        _panelTutorial.SetDwarfActive(false);
        _panelTutorial.SetButtonOkActive(true);
        _panelTutorial.SetPosition(Vector3.zero);
        _panelTutorial.SetContentWindowActive(true);
        _panelTutorial.SetBlockScreens(false, true);
        _panelTutorial.SetText(Language.GetString(TranslateState.T26));
        _panelTutorial.SetArrow2D(Vector3.zero);
        SetArrowWorld(false);
        yield return new WaitUntil(_panelTutorial.ClickOk);
        _panelTutorial.SetBlockScreens(false, true);
        _panelTutorial.SetContentWindowActive(false);
        yield return new WaitForSeconds(1.5f);
        // The flag is set in the move tween's OnComplete. The ortho-size tween also lasts 4 s, so
        // both end together.
        bool cameraZoom = false;
        Camera.main.DOOrthoSize(4f, 4f);
        Camera.main.transform.DOMove(new Vector3(8f,Camera.main.transform.position.y, -5f), 4f).OnComplete(() =>
            {
                cameraZoom = true;
            });
        while (!cameraZoom)
            yield return new WaitForEndOfFrame();
        _panelTutorial.SetContentWindowActive(true);
        _panelTutorial.SetText(Language.GetString(TranslateState.T27));
        _panelTutorial.SetArrow2D(GameObject.Find("PanelWorldType").transform as RectTransform, new Vector3(0f, -260f));
        yield return new WaitUntil(_panelTutorial.ClickOk);
        _panelTutorial.SetButtonOkActive(false);
        _panelTutorial.SetArrow2D(GameObject.Find("PanelWorldType").transform as RectTransform, new Vector3(143f, -260f));
        _panelTutorial.SetText(Language.GetString(TranslateState.T28));
        _panelTutorial.SetBlockScreens(false, false);
        SetAllSceneButtonsActive(false);
        // Toggles are swept as well as buttons, and only Hunting is made interactable.
        SetAllSceneToggleActive(false);
        Toggle huntingToggle = GameObject.Find("Hunting").GetComponent<Toggle>();
        huntingToggle.interactable = true;
        while (!huntingToggle.isOn)
            yield return new WaitForEndOfFrame();
        _panelTutorial.SetArrow2D(Vector3.zero);
        _panelTutorial.SetText(Language.GetString(TranslateState.T29));
        CameraController.SetStatus(true);
        SetAllSceneButtonsActive(false);
        // The first child of CanvasHunting is both the camera target and the only enabled button.
        Button btnPlague = GameObject.Find("CanvasHunting").transform.GetChild(0).GetComponent<Button>();
        CameraController.SetTarget(btnPlague.transform);
        btnPlague.interactable = true;
        _panelTutorial.SetPosition(new Vector2(360f, -154f));
        SetArrowWorld(true);
        SetArrowWorld(new Vector3(7.05f, 1f, -4.7f));
        PanelHuntingSettings phs = ManagerUI.GetPanel<PanelHuntingSettings>();
        while (!phs.gameObject.activeInHierarchy)
            yield return new WaitForEndOfFrame();
        SetAllSceneButtonsActive(false);
        // Every item in the settings panel is enabled so the player can inspect them.
        foreach(Item item in phs.mItems)
            item.GetComponent<Button>().interactable = true;
        CanDeselectItemPreview = true;
        _panelTutorial.SetArrow2D(new Vector3(-290f, -44f), true, 90f);
        _panelTutorial.SetText(Language.GetString(TranslateState.T30));
        _panelTutorial.SetButtonOkActive(true);
        yield return new WaitUntil(_panelTutorial.ClickOk);
        _panelTutorial.SetText(Language.GetString(TranslateState.T31));
        _panelTutorial.SetArrow2D(new Vector3(-338f, -213f), true, 90f);
        yield return new WaitUntil(_panelTutorial.ClickOk);
        _panelTutorial.SetContentWindowActive(false);
        // Ends without waiting. FightCoroutine waits for the fight scene that this button leads
        // to.
        phs.transform.Find("FightButton").GetComponent<Button>().interactable = true;
        _panelTutorial.SetArrow2D(new Vector3(189f, -275f), true, 180f);
        
        callback(true);
    }
#endregion
#region FIGHT
    /// <summary>
    /// Waits for a scene whose name contains FightMap and blocks fight input until the first
    /// enemy's Blackboard Character is within 8 units. It then freezes both sides to teach skills,
    /// keeps the enemy at half health, damages the hero, teaches potion use from the inventory and
    /// ends at the loot panel.
    /// </summary>
    IEnumerator FightCoroutine (UnityAction<bool> callback)
    {
        Analytics.Analytics.CustomEvent("Fight");
        while (!Player.CurrentScene.Contains("FightMap"))
            yield return new WaitForEndOfFrame();
        SetFightInputActive(false);
        _panelTutorial = ManagerUI.GetPanel<PanelTutorial>();
        _arrowWorld = transform.Find("ArrowWorld");
        _panelTutorial.Show();
        _panelTutorial.SetDwarfActive(false);
        _panelTutorial.SetContentWindowActive(false);
        _panelTutorial.SetArrow2D(Vector3.zero);
        _panelTutorial.SetBlockScreens(false, true);
        SetAllSceneButtonsActive(false);
        SetArrowWorld(false);
        // The list is polled until at least one enemy exists, and the first one is used.
        while (Fight.instance.mEnemies.Count == 0)
            yield return new WaitForEndOfFrame();
        Enemy enemy = Fight.instance.mEnemies[0];
        Blackboard bb = enemy.GetComponent<Blackboard>();
        // The step waits while the Blackboard "Character" value is null or more than 8 units away.
        // For example, at distance 10 it keeps waiting, and at 7.5 it continues.
        while (bb.GetValue<GameObject>("Character") == null || 
            Vector3.Distance(bb.GetValue<GameObject>("Character").transform.position, enemy.transform.position) > 8f)
            yield return new WaitForEndOfFrame();
        _panelTutorial.SetPosition(new Vector2(0f, -160f));
        _panelTutorial.SetButtonOkActive(false);
        _panelTutorial.SetContentWindowActive(true);
        _panelTutorial.SetText(Language.GetString(TranslateState.T32));
        _panelTutorial.SetBlockScreens(false, false);
        // Freezes both the enemy and mHero[0]. Fight input is switched on just after, so the
        // player can act while the fight is frozen.
        SetFightingCharactersActive(enemy, Fight.instance.mHero[0], false);
        _panelTutorial.SetButtonOkActive(true);
        SetFightInputActive(true);
        yield return new WaitUntil(_panelTutorial.ClickOk);
        _panelTutorial.SetButtonOkActive(false);
        GameObject.Find("Skill_1").GetComponent<Button>().interactable = true;
        GameObject.Find("Skill_2").GetComponent<Button>().interactable = true;
        _panelTutorial.SetText(Language.GetString(TranslateState.T33));
        _panelTutorial.SetArrow2D(GameObject.Find("Skill_1").transform as RectTransform, new Vector3(0f, 85f));
        // Waits until the selected hero has a target, then unfreezes the fight.
        while (Fight.SelectedHero.Target == null)
            yield return new WaitForEndOfFrame();
        _panelTutorial.SetContentWindowActive(false);
        SetFightingCharactersActive(enemy, Fight.instance.mHero[0], true);
        SetArrowWorld(false);
        _panelTutorial.SetArrow2D(Vector3.zero);
        // Enemy health is clamped to at least half after each frame's hits, so a hit that drops it
        // below half leaves it at half for the potion lesson. A hit that kills is not undone.
        while (enemy.mCharacterBar.mHealth.normalizedValue > 0.5f)
        {
            yield return new WaitForEndOfFrame();
            if (enemy.IsAlive)
                enemy.mCharacterBar.mHealth.normalizedValue = Mathf.Clamp(enemy.mCharacterBar.mHealth.normalizedValue, 0.5f, 1f);
        }
        // Deals 20% of the hero's current health bar value. For example, a value of 50 yields 10
        // damage.
        Fight.instance.mHero[0].SetDamage(Fight.instance.mHero[0].mCharacterBar.mHealth.value * 0.2f, enemy, false);
        SetFightingCharactersActive(enemy, Fight.instance.mHero[0], false);
        // Disables the Button component itself rather than its interactable flag. The sweeps that
        // follow change only interactable, so Skill_1 stays off until it is re-enabled after the
        // potion lesson.
        GameObject.Find("Skill_1").GetComponent<Button>().enabled = false;
        GameObject.Find("PanelFight/Left/Inventory").GetComponent<Button>().interactable = true;
        _panelTutorial.SetText(Language.GetString(TranslateState.T34));
        _panelTutorial.SetArrow2D(GameObject.Find("PanelFight/Left/Inventory").transform as RectTransform, new Vector3(0f, 85f));
        _panelTutorial.SetContentWindowActive(true);
        PanelInventory pi = ManagerUI.GetPanel<PanelInventory>();
        // Adds one SmallHealthPotion only if no slot already holds one, so the lesson always has a
        // potion to use.
        if (pi.mItems.Find(i => i.Data != null && i.Data.Type == ItemType.SmallHealthPotion) == null)
            pi.AddItem(ItemType.SmallHealthPotion, 1);
        while (!pi.gameObject.activeInHierarchy)
            yield return new WaitForEndOfFrame();
        GameObject.Find("Skill_1").GetComponent<Button>().enabled = false;
        _panelTutorial.SetContentWindowActive(false);
        _panelTutorial.SetArrow2D(new Vector3(-170f, 124f));
        PanelPreview pp = ManagerUI.GetPanel<PanelPreview>();
        // Deselecting is blocked while the potion preview is open. The flag goes back to true once
        // the inventory closes.
        CanDeselectItemPreview = false;
        while (!pp.gameObject.activeInHierarchy)
            yield return new WaitForEndOfFrame();
        _panelTutorial.SetArrow2D(new Vector3(3f, -140f), true, 180f);
        while (pp.gameObject.activeInHierarchy)
            yield return new WaitForEndOfFrame();
        pi.Hide();
        // Unfreezes the fight after the potion lesson, and the fight then runs until PanelLoot
        // appears.
        SetFightingCharactersActive(enemy, Fight.instance.mHero[0], true);
        _panelTutorial.SetArrow2D(Vector3.zero);
        SetAllSceneButtonsActive(false);
        GameObject.Find("Skill_1").GetComponent<Button>().enabled = true;
        PanelLoot pl = ManagerUI.GetPanel<PanelLoot>();
        CanDeselectItemPreview = true;
        while (!pl.gameObject.activeInHierarchy)
            yield return new WaitForEndOfFrame();
        SetAllSceneButtonsActive(false);
        _panelTutorial.SetText(Language.GetString(TranslateState.T35));
        _panelTutorial.SetContentWindowActive(true);
        _panelTutorial.SetButtonOkActive(true);
        yield return new WaitUntil(_panelTutorial.ClickOk);
        _panelTutorial.SetContentWindowActive(false);
        // As the last act, this enables every button that is currently active. Buttons on inactive
        // objects are not affected.
        SetAllSceneButtonsActive(true);

        callback(true);
    }
#endregion

    /// <summary>
    /// FindObjectsOfType returns only objects that are active, so buttons on closed panels are not
    /// touched. That is why steps repeat this call each time a new panel opens.
    /// </summary>
    void SetAllSceneButtonsActive(bool state)
    {
        foreach (Button b in FindObjectsOfType<Button>())
            b.interactable = state;
    }

    /// <summary>
    /// Looks up a child path under CanvasInterface and includes inactive descendants. A missing
    /// child path does nothing.
    /// </summary>
    void SetCanvasGameObjectChildButtonsActive(string gameObjectName, bool state)
    {
        Transform child = GameObject.Find("CanvasInterface").transform.Find(gameObjectName);
        GameObject g = child != null ? child.gameObject : null;
        if (g != null)
        {
            foreach (Button b in g.GetComponentsInChildren<Button>(true))
                b.interactable = state;
        }
    }

    /// <summary>
    /// Works like the button sweep but for Toggles, and likewise skips inactive objects.
    /// </summary>
    void SetAllSceneToggleActive(bool state)
    {
        foreach (Toggle toggle in FindObjectsOfType<Toggle>())
            toggle.interactable = state;
    }

    /// <summary>
    /// Acts on the first AlchemyCauldron found and toggles only its BoxCollider.
    /// </summary>
    void SetAlchemyCauldronActive (bool state)
    {
        FindObjectsOfType<AlchemyCauldron>()[0].GetComponent<BoxCollider>().enabled = state;
    }

    /// <summary>
    /// Acts on the first CraftingAnvil found and toggles only its BoxCollider.
    /// </summary>
    void SetCraftingAnvilActive (bool state)
    {
        FindObjectsOfType<CraftingAnvil>()[0].GetComponent<BoxCollider>().enabled = state;
    }

    /// <summary>
    /// Freezes or resumes one enemy and one hero together. It pauses or starts the enemy's
    /// NodeCanvas state machine, switches animation and NavMeshAgent on both, and turns their
    /// components on or off. DamageInFight follows the same value.
    /// </summary>
    void SetFightingCharactersActive (Enemy enemy, HeroFight hero, bool active)
    {
        DamageInFight = active;
        if (!active)
            enemy.GetComponent<FSMOwner>().PauseBehaviour();
        else
            enemy.GetComponent<FSMOwner>().StartBehaviour();
        enemy.mAnimation.enabled = active;
        enemy.NavMeshAgent.enabled = active;
        enemy.enabled = active;
        hero.mAnimator.enabled = active;
        hero.NavMeshAgent.enabled = active;
        hero.enabled = active;
    }

    /// <summary>
    /// Filled slots get raycastTarget back, and slots with null Data lose it, so only filled slots
    /// can be tapped.
    /// </summary>
    void SetAllNoDataInventoryItemsInavtive()
    {
        foreach (Item container in ManagerUI.GetPanel<PanelInventory>().mItems)
            container.GetComponent<Image>().raycastTarget = container.Data == null ? false : true;
    }

    /// <summary>
    /// Public and forwarded directly to the Fight instance. FightCoroutine turns input off on
    /// arrival and back on at the first lesson.
    /// </summary>
    public void SetFightInputActive (bool state)
    {
        Fight.instance.FightInputActive = state;
    }
}
