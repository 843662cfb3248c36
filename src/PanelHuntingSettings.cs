/*
 * Lets the player pick how many enemies of one type to hunt on a chosen map, shows what that enemy
 * can drop, and starts the fight. Set stores the enemy and map and refills the drop slots. The
 * fight button either starts at once or, for the fire dragon without its purchase, first offers a
 * rewarded video. A rewarded video starts the fight, and closing a video loads the next one.
 * OnFight splits the count into random waves, hands them to Fight with no mission, saves the world
 * and loads the map scene.
 */
using System;
using DG.Tweening;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;
using System.Collections.Generic;

/// <summary>
/// Panel, where you can choice amount of enemies, who you fight
/// </summary>
public class PanelHuntingSettings : Panel
{
    [NonSerialized]
    public List<Item> mItems = new List<Item>();

    private CountSelector _countSelector;
    private Button _fightButton;

    private EnemyType _type = EnemyType.None;
    private MapType _map = MapType.None;

    private List<int> _waveRandomCount = new List<int>();
    private List<Wave> _waves = new List<Wave>();

    private RewardBasedVideoAd rewardBasedVideoAd;
    private Image _enemyIcon;
    private Text _description;

    /// <summary>
    /// Set when the player asked for a video before one had loaded, so that OnAdLoaded shows it as
    /// soon as loading finishes.
    /// </summary>
    private bool _loadWithDelay;

    public PanelHuntingSettings()
    {
     
    }

    public override void Awake()
    {
        base.Awake();
        SetPosition(Vector2.zero);
        _countSelector = transform.Find("CountSelector").GetComponent<CountSelector>();
        _countSelector.Init();

        _fightButton = transform.Find("FightButton").GetComponent<Button>();
        _enemyIcon = transform.Find("Enemy/Frame/Icon").GetComponent<Image>();
        _description = transform.Find("Enemy/Character/Details/Frame/Description").GetComponent<Text>();

        InitDropItems();
    }

    private void InitDropItems()
    {
        // Slots are collected only once, and each has its Slot set to None.
        if (mItems.Count == 0)
        {
            for (int i = 0; i < transform.Find("Enemy/FrameDrop/Items").childCount; i++)
            {
                Item item = transform.Find("Enemy/FrameDrop/Items").GetChild(i).GetComponent<Item>();
                mItems.Add(item);
                item.Slot = SlotType.None;
            }
        }
    }

    public override void Start()
    {
        MobileAds.Initialize("YOUR_ADMOB_APP_ID");
        base.Start();
        _fightButton.onClick.AddListener(OnClickFight);
    }

    public void Set(EnemyType type, TranslateState description, MapType map)
    {
        _type = type;
        _map = map;

        _description.text = Language.GetString(description);
        _enemyIcon.sprite = Content.Get<Sprite>("Icons/Enemy128/" + type);
        _enemyIcon.SetNativeSize();

        SetDroplist();
    }

    private void SetDroplist()
    {
        ClearDropList();

        foreach (var item in Content.DropData.GetItems(_type))
        {
            AddItem(item.ItemType, item.DropChance);
        }
    }

    private void ClearDropList()
    {
        for (int i = 0; i < mItems.Count; i++)
        {
            mItems[i].Set(null);
        }
    }

    public override void Show()
    {
        // The count is reset to 1 each time the panel opens.
        _countSelector.Count = 1;
        base.Show();
    }

    private void OnClickFight()
    {
        // Only this enemy type is gated behind the purchase. The question panel's yes runs ShowAD
        // and its no just hides the question.
        if (!Player.Instance.IAPUnlockDragonFight && _type == EnemyType.DragonFire)
        {
            ManagerUI.GetPanel<PanelQuestion>().Set(Language.GetString(TranslateState.AdQuestionDragon), ShowAD, ManagerUI.GetPanel<PanelQuestion>().Hide, mRect);
            ManagerUI.GetPanel<PanelQuestion>().Show();
            Analytics.CustomEvent("ButtonAdDragonQuestion");
        }
        else
        {
            OnFight();
        }
    }

    void OnEnable()
    {
        // Handlers are attached while the panel is enabled and removed in OnDisable, so video
        // events reach this panel only while it is active.
        rewardBasedVideoAd = RewardBasedVideoAd.Instance;
        rewardBasedVideoAd.OnAdClosed += RewardBasedVideoAd_OnAdClosed;
        rewardBasedVideoAd.OnAdRewarded += RewardBasedVideoAd_OnAdRewarded;
        rewardBasedVideoAd.OnAdLoaded += RewardBasedVideoAd_OnAdLoaded;
        PrepareAd();
    }

    private void RewardBasedVideoAd_OnAdLoaded(object sender, EventArgs e)
    {
        // Background preloads just wait; a video is shown only when ShowAD left a request pending.
        if (_loadWithDelay)
            rewardBasedVideoAd.Show();
    }

    private void RewardBasedVideoAd_OnAdRewarded(object sender, Reward e)
    {
        ManagerUI.GetPanel<PanelQuestion>().Hide();
        OnFight();
    }

    private void RewardBasedVideoAd_OnAdClosed(object sender, EventArgs e)
    {
        ManagerUI.GetPanel<PanelQuestion>().Hide();
        // After any close, a fresh video is requested for the next attempt.
        _loadWithDelay = false;
        PrepareAd();
    }

    void OnDisable()
    {
        rewardBasedVideoAd.OnAdClosed -= RewardBasedVideoAd_OnAdClosed;
        rewardBasedVideoAd.OnAdRewarded -= RewardBasedVideoAd_OnAdRewarded;
        rewardBasedVideoAd.OnAdLoaded -= RewardBasedVideoAd_OnAdLoaded;
        rewardBasedVideoAd = null;
    }

    private void ShowAD()
    {
        _loadWithDelay = false;

        if (rewardBasedVideoAd.IsLoaded())
            rewardBasedVideoAd.Show();
        else
        {
            _loadWithDelay = true;
            PrepareAd();
        }
    }

    private void PrepareAd()
    {
        if (!rewardBasedVideoAd.IsLoaded())
        {
            AdRequest request = new AdRequest.Builder().Build();

            request.TestDevices.Add("YOUR_TEST_DEVICE_ID");

            rewardBasedVideoAd.LoadAd(request, "YOUR_REWARDED_AD_UNIT_ID");
        }

    }

    private void OnFight(){
        _waveRandomCount.Clear();
        _waves.Clear();

        int enemiesLeft = _countSelector.Count;

        // While three or more enemies remain, a random wave of 1 to 3 is taken, because
        // Random.Range's upper bound of 4 is exclusive. The last one or two enemies form the final
        // wave. For example, 7 could split as 3, then 2, then the remaining 2. The waves always
        // sum to the chosen count.
        while (enemiesLeft > 0)
        {
            if (enemiesLeft >= 3){
                int waveSize = UnityEngine.Random.Range(1, 4);
                _waveRandomCount.Add(waveSize);
                enemiesLeft -= waveSize;
            }
            else{
                _waveRandomCount.Add(enemiesLeft);
                enemiesLeft = 0;
            }
        }

        foreach (var item in _waveRandomCount)
        {
            _waves.Add(new Wave(_type, item));
        }

        // A mission ID of -1 marks a hunt, for which PanelEndMission pays no award.
        Fight.Set(_waves, -1);

        WorldPlayerPrefs.SaveWorld();

        FadeInOutScreen.Instance.TweenToBlack(() => SceneManager.LoadScene(GetMapName(_map)));

        Audio.ChangeMusicFadeOut(SoundType.fightmusic);
    }

    private string GetMapName(MapType type)
    {
        switch (type)
        {
            case MapType.Desert:
                return "FightMapDesert";
            case MapType.Forest:
                return "FightMapForest";
            case MapType.IceMap:
                return "FightMapIceMap";
            default:
                // Unknown map types give null.
                return null;
        }
    }

    public void AddItem(ItemType item, int chance){
        // If a slot already holds this type with fewer than 10 and the item stacks, nothing is
        // added. Otherwise the item takes the first empty slot, and when none is empty it is not
        // shown.
        Item placeForItem = mItems.Find(i => i.Data != null && i.Data.Type == item && i.Count < 10);
        if (placeForItem != null && placeForItem.Data.Stackable)
            return;

        for (int i = 0; i < mItems.Count; i++){
            if (mItems[i].Data == null){
                mItems[i].Set(Content.GetItemData(item));
                mItems[i].DropChance = chance;
                break;
            }
        }
    }

    public void SetCountButtonActive(bool state)
    {
        _countSelector.gameObject.SetActive(state);
    }

}
