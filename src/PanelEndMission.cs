/*
 * Shows the result screen after a won fight, with one card per fighting hero, then sends the
 * player back to the world scene. Set must be called once the fight is over: it sizes the panel
 * for one or two heroes, fills each card, subscribes to level-ups and then triggers the experience
 * award. Update mirrors each hero's experience bar every frame and keeps Ok disabled while any
 * hero is still gaining experience. onOk pays the mission award, advances progress, requests a
 * save and fades to the world scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;

/// <summary>
/// Panel for show before exit from level
/// </summary>
public class PanelEndMission : Panel
{
    /// <summary>
    /// Card slots are indexed like Fight.instance.mHero, and each array holds two cards.
    /// </summary>
    private RawImage[] _rawImage = new RawImage[2];
    private Slider[] _sliderExp = new Slider[2];
    private RectTransform[] _details = new RectTransform[2];

    private Button _btnOk;

    public PanelEndMission()
    {
    
    }

    public override void Awake()
    {
        base.Awake();
        SetPosition(new Vector2(0, -40));

        _rawImage[0] = transform.Find("Heroes/Hero1/Character").GetComponent<RawImage>();
        _rawImage[1] = transform.Find("Heroes/Hero2/Character").GetComponent<RawImage>();
        _sliderExp[0] = transform.Find("Heroes/Hero1/Character/Details/SliderExp").GetComponent<Slider>();
        _sliderExp[1] = transform.Find("Heroes/Hero2/Character/Details/SliderExp").GetComponent<Slider>();
        _details[0] = transform.Find("Heroes/Hero1/Character/Details") as RectTransform;
        _details[1] = transform.Find("Heroes/Hero2/Character/Details") as RectTransform;
        _btnOk = transform.Find("Ok").GetComponent<Button>();
        _btnOk.onClick.AddListener(onOk);
    }

    public override void Start()
    {
        base.Start();

        _sliderExp[0].transform.Find("ExpBonus").GetComponent<Text>().text = Language.GetString(TranslateState.Experience);
        _sliderExp[1].transform.Find("ExpBonus").GetComponent<Text>().text = Language.GetString(TranslateState.Experience);

        transform.Find("Title/Text").GetComponent<Text>().text = Language.GetString(TranslateState.EndMissionTitle);
        transform.Find("Info").GetComponent<Text>().text = Language.GetString(TranslateState.Win);
    }

    public void Set(){
        ManagerUI.Set3DRenderer(true);

        // Keeps the current width and sets the height to 360 for a single hero or 510 otherwise.
        SetSize(mRect.sizeDelta.x, Fight.instance.mHero.Count == 1 ? 360 : 510);

        // All cards are hidden first, so the second card stays off when only one hero fought.
        for (int i = 0; i < _rawImage.Length; i++){
            _rawImage[i].transform.parent.gameObject.SetActive(false);
        }

        for (int i = 0; i < Fight.instance.mHero.Count; i++){
            _rawImage[i].transform.parent.gameObject.SetActive(true);
            _rawImage[i].texture = Content.Get<Texture>("RenderTextures/" + Fight.instance.mHero[i].mHero.mData.mType);

            // Subscribing before AddExperienceForHeroes lets level-ups during the award refresh
            // the names on the cards.
            Fight.instance.mHero[i].mHero.LevelUp += OnLevelUp;

            SetDetails(_details[i], Fight.instance.mHero[i]);
        }

        Fight.instance.AddExperienceForHeroes();
    }

    public void OnDestroy()
    {
        for (int i = 0; i < Fight.instance.mHero.Count; i++)
        {
            Fight.instance.mHero[i].mHero.LevelUp -= OnLevelUp;
        }
    }

    public void OnLevelUp()
    {
        for (int i = 0; i < Fight.instance.mHero.Count; i++)
        {
            RefreshLevel(_details[i], Fight.instance.mHero[i]);
        }
    }

    void Update()
    {
        bool isGainingExperience = false;

        for (int i = 0; i < Fight.instance.mHero.Count; i++){
            // The slider follows ExperienceNormalized each frame, so the bar animates while the
            // fight's experience coroutines raise it.
            _sliderExp[i].value = Fight.instance.mHero[i].mHero.ExperienceNormalized;

            if (Fight.instance.mHero[i].IsExperienceCoroutineActive){
                isGainingExperience = true;
            }
        }

        // Ok becomes clickable only after every hero's experience coroutine has finished, so the
        // scene cannot be left in the middle of the award.
        SetButtonOkActive(!isGainingExperience);
    }

    public void onOk()
    {
        // A won mission pays its award before progress moves on: diamonds the first time, gold on
        // a replay; a hunt pays none.
        if (Fight.MissionID != -1)
        {
            Mission mission = Mission.GetMission(Fight.MissionID);
            if (mission.GetAwardName() == "Diamonds")
                Player.AddDiamond(mission.GetAwardCount());
            else
                Player.AddGold(mission.GetAwardCount());
        }

        // A MissionID of -1 marks a hunt. Progress moves only when this mission is at or beyond
        // the player's current one. For example, with Mission at 5, winning mission 5 sets it to
        // 6, while winning mission 3 changes nothing.
        if (Fight.MissionID != -1 && Fight.MissionID >= Player.Instance.Mission){
            AnalyticsEvent.Custom("LevelCompleted_"+ Fight.MissionID);
            Player.Instance.Mission = Fight.MissionID + 1;

            if(Player.Instance.Mission == 27)
                SocialManager.Instance.ReportAchievement(AchievementsIds.Victory, 100);
        }

        // The save is requested before the fade and scene load begin.
        GameEventManager.Dispatch(GameEventManager.Event.RequestSaveData);

        FadeInOutScreen.Instance.TweenToBlack(() => SceneManager.LoadScene("World"));
        Audio.ChangeMusicFadeOut(SoundType.world_sea);
    }

    private void SetDetails(Transform details, HeroFight hero)
    {
        details.Find("Name").GetComponent<Text>().text = hero.mHero.mData.mType + " (" + Language.GetString(TranslateState.Level) + " " + hero.mHero.Level + ")";
        details.Find("Damage").GetComponent<Text>().text = Language.GetString(TranslateState.Damage) + ": " + hero.TotalAddedFightDamage;
        details.Find("Kills").GetComponent<Text>().text = Language.GetString(TranslateState.Kills) + ": " + hero.Kills;
        // The Exp line shows the fight's total experience, so both cards show the same value.
        details.Find("Exp").GetComponent<Text>().text = Language.GetString(TranslateState.Experience) + ": " + Fight.instance.FightExperienceSum;
    }

    private void RefreshLevel(Transform details, HeroFight hero)
    {
        details.Find("Name").GetComponent<Text>().text = hero.mHero.mData.mType + " (" + Language.GetString(TranslateState.Level) + " " + hero.mHero.Level + ")";
    }

    private void SetButtonOkActive(bool state)
    {
        _btnOk.interactable = state;
        _btnOk.GetComponentInChildren<Text>().color = _btnOk.interactable ? ManagerUI.mNormalTextColor : ManagerUI.mDisableTextColor;
    }
}
