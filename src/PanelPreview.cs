/*
 * Fills and places a floating preview panel for an item or a skill, and runs the buy, use and
 * upgrade actions started from its buttons. Each Set overload stores its target in a static field,
 * places the panel beside the given rect with SetPosition, fills the texts and button states, then
 * sizes the panel's height from where RequireRect ends. onBuy, onUse and onUpgrade act on whatever
 * the last Set stored, so a Set call must come before them. Update closes the panel when a release
 * lands on no previewable UI element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PanelPreview : Panel
{
	private RectTransform mRequireRect;

	private Text mName;

	private Text mPrice;

	private Text mDiamonds;

	private Text mType;

	private Text mRequireInfo;

	private Text mClass;

	private Text mLevel;

	private Text mFarming;

	private Text mAlchemy;

	private Text mCrafting;

	private Text mUse;

	private Text mStatistics;

	private Text mDropChance;

	private RectTransform _goldIconRect;

	private RectTransform _diamondIconRect;

	private RectTransform _priceRect;

	private RectTransform mButtonsHolder;

	private Button mBuy;

	private Button mUseButton;

	private Button mUpgrade;

	/// <summary>
	/// Static, so every PanelPreview instance shares the last item passed to Set; onBuy, onYes and
	/// onUse read it at click time.
	/// </summary>
	private static ItemData mSelectedItem;

	private static ISkill mSelectedSkill;

	/// <summary>
	/// Upgrade costs computed in the skill Set and charged later by onYesUpgrade; -1 is the value
	/// the layout code treats as no further upgrade.
	/// </summary>
	private int mUpgradePrice = -1;

	private int mUpgradeDiamonds = -1;

	/// <summary>
	/// Looks up children by fixed paths, so renaming a child in the prefab breaks these lookups.
	/// Class, Level, the skill lines and Statistics sit inside RequireRect, whose bottom edge later
	/// sets the panel height.
	/// </summary>
	public override void Awake()
	{
		base.Awake();
		mRequireRect = base.transform.Find("RequireRect").GetComponent<RectTransform>();
		mName = base.transform.Find("Name").GetComponent<Text>();
		mPrice = base.transform.Find("Price/GoldCount").GetComponent<Text>();
		mDiamonds = base.transform.Find("Price/DiamondCount").GetComponent<Text>();
		mType = base.transform.Find("Price/Type").GetComponent<Text>();
		mRequireInfo = mRequireRect.Find("Require").GetComponent<Text>();
		mClass = mRequireRect.Find("Class").GetComponent<Text>();
		mLevel = mRequireRect.Find("Level").GetComponent<Text>();
		mFarming = mRequireRect.Find("Farming").GetComponent<Text>();
		mAlchemy = mRequireRect.Find("Alchemy").GetComponent<Text>();
		mCrafting = mRequireRect.Find("Crafting").GetComponent<Text>();
		mUse = base.transform.Find("Use").GetComponent<Text>();
		mStatistics = mRequireRect.Find("Statistics").GetComponent<Text>();
		mDropChance = base.transform.Find("DropChance").GetComponent<Text>();
		_goldIconRect = (base.transform.Find("Price/GoldIcon") as RectTransform);
		_diamondIconRect = (base.transform.Find("Price/DiamondIcon") as RectTransform);
		_priceRect = (base.transform.Find("Price") as RectTransform);
		mButtonsHolder = base.transform.Find("ButtonsHolder").GetComponent<RectTransform>();
		mBuy = mButtonsHolder.transform.Find("Buy").GetComponent<Button>();
		mUseButton = mButtonsHolder.transform.Find("UseButton").GetComponent<Button>();
		mUpgrade = mButtonsHolder.transform.Find("Upgrade").GetComponent<Button>();
	}

	/// <summary>
	/// Shows an item. count only scales the gold figure, so a stack of 3 at 10 gold shows 30.
	/// cooldown only matters inside a fight scene.
	/// </summary>
	public void Set(RectTransform rect, ItemData item, bool buy, bool cooldown = false, int count = 1)
	{
		mSelectedItem = item;
		SetPosition(rect);
		mButtonsHolder.gameObject.SetActive(item.Usable);
		// Buying needs enough gold, enough diamonds and the farming requirement all at once; any
		// shortfall disables the button and greys its label below.
		mBuy.interactable = (Player.Instance.Gold >= item.PriceGold && Player.Instance.Diamonds >= item.PriceDiamonds && Player.Instance.Farming >= item.ReqFarming);
		mBuy.transform.Find("Text").GetComponent<Text>().color = (mBuy.interactable ? ManagerUI.mNormalTextColor : ManagerUI.mDisableTextColor);
		mBuy.gameObject.SetActive(buy);
		mUpgrade.gameObject.SetActive(false);
		mClass.gameObject.SetActive(item.HeroUseClassType != HeroClassUseItemGroupType.None);
		mClass.text = Language.GetString(TranslateState.Class) + ": " + Language.GetClassGroupName(item.HeroUseClassType);
		mUseButton.interactable = (Player.Instance.Farming >= item.ReqFarming);
		// Use is offered only in buy mode and only when the hovered rect belongs to the inventory
		// panel.
		mUseButton.gameObject.SetActive(buy && rect.GetParentPanel() == ManagerUI.GetPanel<PanelInventory>());
		if (Player.CurrentScene.Contains("FightMap"))
		{
			// In a fight this replaces the farming check above: the item must be fight-usable, off
			// cooldown and the fight unfinished, and a button that can't be pressed is hidden
			// rather than greyed.
			mUseButton.interactable = (item.UsableInFightMode && !cooldown && !Fight.instance.IsFinished);
			mUseButton.gameObject.SetActive(mUseButton.interactable);
		}
		else
		{
			// Outside a fight, items meant for fights are kept visible but disabled, and the
			// farming requirement still holds.
			mUseButton.interactable &= !item.UsableInFightMode;
		}
		mUseButton.transform.Find("Text").GetComponent<Text>().color = (mUseButton.interactable ? ManagerUI.mNormalTextColor : ManagerUI.mDisableTextColor);
		// Final visibility of the button row: shown only when Buy or Use is visible, whatever was
		// set for it earlier in this method.
		mButtonsHolder.gameObject.SetActive(mBuy.gameObject.activeSelf || mUseButton.gameObject.activeSelf);
		mName.text = Language.GetString(item.Name);
		// Red prices only appear in buy mode, when the player can't cover that currency.
		mPrice.color = ((!buy) ? Color.white : ((Player.Instance.Gold < item.PriceGold) ? Color.red : Color.white));
		mDiamonds.color = ((!buy) ? Color.white : ((Player.Instance.Diamonds < item.PriceDiamonds) ? Color.red : Color.white));
		mPrice.text = (item.PriceGold * count).ToString();
		mDiamonds.text = item.PriceDiamonds.ToString();
		mType.text = Language.GetString(item.TypeName);
		mRequireInfo.text = Language.GetString(TranslateState.Require);
		mLevel.text = Language.GetString(TranslateState.Level) + ": " + item.ReqLevel;
		// Red when no hero is active or the active hero's level is below the requirement.
		mLevel.color = ((Team.Instance.ActiveHero == HeroType.None || Hero.Get(Team.Instance.ActiveHero).Level < item.ReqLevel) ? Color.red : Color.white);
		mUse.text = Language.GetString(item.Use);
		// RequireRect is shown for character-parameter items or any nonzero farming, alchemy or
		// crafting requirement; a level requirement alone does not show it.
		mRequireRect.gameObject.SetActive(item.CharacterParameters || item.ReqFarming != 0 || item.ReqAlchemy != 0 || item.ReqCrafting != 0);
		SetFarmingTextActive(item);
		SetAlchemyTextActive(item);
		SetCraftingTextActive(item);
		SetGoldPriceActive(item.PriceGold > 0);
		// Diamonds are shown only when buying, while gold shows whenever the price is positive.
		SetDiamondPriceActive(buy && item.PriceDiamonds > 0);
		SetItemStatistics(item);
		mLevel.gameObject.SetActive((item.ReqLevel > 0) ? true : false);
		// Forces layout so that the RequireRect height read on the next line reflects the texts
		// just set.
		Canvas.ForceUpdateCanvases();
		// Height reaches the bottom of RequireRect plus a 10 unit margin: a rect at y -120 with
		// height 80 and scale 1 gives 210.
		mRect.sizeDelta = new Vector2(mRect.sizeDelta.x, Math.Abs(mRequireRect.anchoredPosition.y) + mRequireRect.rect.height * mRequireRect.localScale.y + 10f);
	}

	private void SetGoldPriceActive(bool active)
	{
		_goldIconRect.gameObject.SetActive(active);
		mPrice.gameObject.SetActive(active);
	}

	private void SetDiamondPriceActive(bool active)
	{
		_diamondIconRect.gameObject.SetActive(active);
		mDiamonds.gameObject.SetActive(active);
	}

	/// <summary>
	/// Same pattern in all three skill helpers: red when the player's value is below the
	/// requirement, shown only when the requirement is above zero.
	/// </summary>
	private void SetFarmingTextActive(ItemData item)
	{
		mFarming.color = ((Player.Instance.Farming < item.ReqFarming) ? Color.red : Color.white);
		mFarming.text = Language.GetString(TranslateState.Farming) + ": " + item.ReqFarming + "%";
		mFarming.gameObject.SetActive((item.ReqFarming > 0) ? true : false);
	}

	private void SetAlchemyTextActive(ItemData item)
	{
		mAlchemy.color = ((Player.Instance.Alchemy < item.ReqAlchemy) ? Color.red : Color.white);
		mAlchemy.text = Language.GetString(TranslateState.Alchemy) + ": " + item.ReqAlchemy + "%";
		mAlchemy.gameObject.SetActive((item.ReqAlchemy > 0) ? true : false);
	}

	private void SetCraftingTextActive(ItemData item)
	{
		mCrafting.color = ((Player.Instance.Crafting < item.ReqCrafting) ? Color.red : Color.white);
		mCrafting.text = Language.GetString(TranslateState.Crafting) + ": " + item.ReqCrafting + "%";
		mCrafting.gameObject.SetActive((item.ReqCrafting > 0) ? true : false);
	}

	public void SetDropChanceTextValue(Item item)
	{
		mDropChance.text = Language.GetString(TranslateState.DropChance) + ": " + item.DropChance + "%";
	}

	public void SetDropChanceTextActive(bool active)
	{
		mDropChance.gameObject.SetActive(active);
	}

	/// <summary>
	/// Shows a skill's next upgrade. Costs come from the current level, and the rank label uses
	/// Level + 2, so a level 1 skill shows rank argument 3.
	/// </summary>
	public void Set(RectTransform rect, ISkill skill, bool buy, bool nameAndUseOnly = false)
	{
		mUpgradePrice = skill.data.GetUpgradeGoldCost(skill.data.mType, skill.Level);
		mUpgradeDiamonds = skill.data.GetUpgradeDiamondsCost(skill.data.mType, skill.Level);
		mSelectedSkill = skill;
		SetPosition(rect);
		mButtonsHolder.gameObject.SetActive(mUpgradePrice != -1);
		mUpgrade.gameObject.SetActive(true);
		mBuy.gameObject.SetActive(false);
		mUseButton.gameObject.SetActive(false);
		mUpgrade.interactable = (Player.Instance.Gold >= mUpgradePrice && Player.Instance.Diamonds >= mUpgradeDiamonds);
		mUpgrade.transform.Find("Text").GetComponent<Text>().color = (mUpgrade.interactable ? ManagerUI.mNormalTextColor : ManagerUI.mDisableTextColor);
		mName.text = Language.GetString(skill.data.mName);
		mPrice.color = ((Player.Instance.Gold < mUpgradePrice) ? Color.red : Color.white);
		mDiamonds.color = ((Player.Instance.Diamonds < mUpgradeDiamonds) ? Color.red : Color.white);
		mPrice.text = mUpgradePrice.ToString();
		mDiamonds.text = mUpgradeDiamonds.ToString();
		mType.text = Language.GetString(TranslateState.Rank, skill.Level + 2);
		// The bonus value for the current level is passed in as the format argument of the
		// description.
		mUse.text = Language.GetString(skill.data.mDesctiption, skill.data.GetBonusValue(skill.data.mType, skill.Level).ToString());
		SetGoldPriceActive(mUpgradePrice > 0);
		SetDiamondPriceActive(mUpgradeDiamonds > 0);
		mFarming.gameObject.SetActive(false);
		mAlchemy.gameObject.SetActive(false);
		mCrafting.gameObject.SetActive(false);
		mLevel.gameObject.SetActive(false);
		mRequireRect.gameObject.SetActive(false);
		Canvas.ForceUpdateCanvases();
		// Same height rule as the item overload, read while RequireRect is inactive.
		mRect.sizeDelta = new Vector2(mRect.sizeDelta.x, Math.Abs(mRequireRect.anchoredPosition.y) + mRequireRect.rect.height * mRequireRect.localScale.y + 10f);
		// A cost of -1 (the top rank) keeps the buttons hidden, and nameAndUseOnly hides buttons
		// and prices regardless of cost.
		mButtonsHolder.gameObject.SetActive(!nameAndUseOnly && mUpgradePrice != -1);
		mRequireRect.gameObject.SetActive(false);
		_priceRect.gameObject.SetActive(!nameAndUseOnly);
	}

	/// <summary>
	/// Builds one line per positive stat, prefixing a newline to every line after the first. Attack
	/// power 5 and hit chance 10 give "Bonus:\nAttack Power: +5\nHit Chance: +10%". The first five
	/// stats are flat and the rest are percentages; zero or negative stats are skipped.
	/// </summary>
	private void SetItemStatistics(ItemData data)
	{
		mStatistics.text = Language.GetString(TranslateState.Bonus) + ":\n";
		int shownCount = 0;
		if (data.AttackPower > 0)
		{
			mStatistics.text += ((shownCount <= 0) ? string.Empty : "\n") + Language.GetString(TranslateState.AttackPower) + ": +" + data.AttackPower;
			shownCount++;
		}
		if (data.MagicPower > 0)
		{
			mStatistics.text += ((shownCount <= 0) ? string.Empty : "\n") + Language.GetString(TranslateState.MagicPower) + ": +" + data.MagicPower;
			shownCount++;
		}
		if (data.Strength > 0)
		{
			mStatistics.text += ((shownCount <= 0) ? string.Empty : "\n") + Language.GetString(TranslateState.Strength) + ": +" + data.Strength;
			shownCount++;
		}
		if (data.Magic > 0)
		{
			mStatistics.text += ((shownCount <= 0) ? string.Empty : "\n") + Language.GetString(TranslateState.Magic) + ": +" + data.Magic;
			shownCount++;
		}
		if (data.Vitality > 0)
		{
			mStatistics.text += ((shownCount <= 0) ? string.Empty : "\n") + Language.GetString(TranslateState.Vitality) + ": +" + data.Vitality;
			shownCount++;
		}
		if (data.HitChance > 0)
		{
			mStatistics.text += ((shownCount <= 0) ? string.Empty : "\n") + Language.GetString(TranslateState.HitChance) + ": +" + data.HitChance + "%";
			shownCount++;
		}
		if (data.CritChance > 0)
		{
			mStatistics.text += ((shownCount <= 0) ? string.Empty : "\n") + Language.GetString(TranslateState.CritChance) + ": +" + data.CritChance + "%";
			shownCount++;
		}
		if (data.PhysicProtection > 0)
		{
			mStatistics.text += ((shownCount <= 0) ? string.Empty : "\n") + Language.GetString(TranslateState.PhysicProtection) + ": +" + data.PhysicProtection + "%";
			shownCount++;
		}
		if (data.FireProtection > 0)
		{
			mStatistics.text += ((shownCount <= 0) ? string.Empty : "\n") + Language.GetString(TranslateState.FireProtection) + ": +" + data.FireProtection + "%";
			shownCount++;
		}
		if (data.IceProtection > 0)
		{
			mStatistics.text += ((shownCount <= 0) ? string.Empty : "\n") + Language.GetString(TranslateState.IceProtection) + ": +" + data.IceProtection + "%";
			shownCount++;
		}
		// With no positive stat the whole block, header included, is hidden.
		mStatistics.gameObject.SetActive(shownCount > 0);
	}

	/// <summary>
	/// Parents the panel to the hovered rect so the anchors refer to its corners, chooses a corner
	/// so the panel extends toward the screen centre, then moves the panel to the canvas. Pointer
	/// in the top-left quadrant: anchors (1,1), pivot (0,1), so the panel hangs right and down from
	/// the rect's top-right corner.
	/// </summary>
	private void SetPosition(RectTransform item)
	{
		mRect.SetParent(item);
		switch (GetScreenPart())
		{
		case 1:
			SetRect(new Vector2(1f, 1f), new Vector2(0f, 1f));
			break;
		case 2:
			SetRect(new Vector2(0f, 1f), new Vector2(1f, 1f));
			break;
		case 3:
			SetRect(new Vector2(1f, 0f), new Vector2(0f, 0f));
			break;
		case 4:
			SetRect(new Vector2(0f, 0f), new Vector2(1f, 0f));
			break;
		}
		mRect.anchoredPosition3D = Vector3.zero;
		// Reparenting keeps the world position just reached; the scale is then reset to one
		// because it changes when the parent does.
		mRect.SetParent(ManagerUI.Canvas.transform);
		mRect.localScale = Vector3.one;
	}

	private void SetRect(Vector2 anchors, Vector2 pivot)
	{
		mRect.anchorMax = anchors;
		mRect.anchorMin = anchors;
		mRect.pivot = pivot;
	}

	/// <summary>
	/// Returns 1 to 4 for top-left, top-right, bottom-left and bottom-right, or 0 on a midline. On
	/// mobile at least one touch must be active. Screen.width / 2 is integer division, so on a 1025
	/// pixel screen the split is at 512.
	/// </summary>
	private byte GetScreenPart()
	{
		float x = (!Application.isMobilePlatform) ? Input.mousePosition.x : Input.GetTouch(0).position.x;
		float y = (!Application.isMobilePlatform) ? Input.mousePosition.y : Input.GetTouch(0).position.y;
		if (x < Screen.width / 2 && y > Screen.height / 2)
		{
			return 1;
		}
		if (x > Screen.width / 2 && y > Screen.height / 2)
		{
			return 2;
		}
		if (x < Screen.width / 2 && y < Screen.height / 2)
		{
			return 3;
		}
		if (x > Screen.width / 2 && y < Screen.height / 2)
		{
			return 4;
		}
		return 0;
	}

	private void Update()
	{
		// Closing only happens while the tutorial allows deselecting the preview.
		if (Tutorial.Instance.CanDeselectItemPreview)
		{
			GameObject selected = EventSystem.current.currentSelectedGameObject;
			if (GameInput.InputUp())
			{
				List<RaycastResult> hits = GameInput.GetUIRaycastResult();
				if (hits.Count != 0)
				{
					// A release over an Item with data, a SkillRecruitItem, a BuyItem or a
					// SkillBuyItem keeps the panel open, since those elements call Set again;
					// anywhere else, including outside all UI, closes it.
					bool hasItemUnder = hits.Exists((RaycastResult x) => x.gameObject.GetComponent<Item>() != null && x.gameObject.GetComponent<Item>().Data != null);
					bool hasSkillRecruitItemUnder = hits.Exists((RaycastResult x) => x.gameObject.GetComponent<SkillRecruitItem>() != null);
					bool hasBuyItemUnder = hits.Exists((RaycastResult x) => x.gameObject.GetComponent<BuyItem>() != null);
					bool hasSkillBuyItemUnder = hits.Exists((RaycastResult x) => x.gameObject.GetComponent<SkillBuyItem>() != null);
					if (!hasItemUnder && !hasSkillRecruitItemUnder && !hasBuyItemUnder && !hasSkillBuyItemUnder)
					{
						ManagerUI.GetPanel<PanelPreview>().HideSilent();
					}
				}
				else
				{
					ManagerUI.GetPanel<PanelPreview>().HideSilent();
				}
			}
		}
	}

	/// <summary>
	/// Every Show of this panel takes the silent path.
	/// </summary>
	public override void Show()
	{
		ShowSilent();
	}

	public void onBuy()
	{
		// Diamond purchases skip the free-slot check. When the inventory is full the preview stays
		// open behind the message.
		if (mSelectedItem.Type != ItemType.DiamondPlayer && !ManagerUI.GetPanel<PanelInventory>().CanAddItem(mSelectedItem.Type, 1))
		{
			ManagerUI.GetPanel<PanelInfo>().Set(Language.GetString(TranslateState.InventoryIsFull), null, null, iconDiamond: false);
			ManagerUI.GetPanel<PanelInfo>().Show();
			return;
		}
		if (!mSelectedItem.Stackable)
		{
			// Single items go through a yes/no dialog that returns to the buy panel's dimming.
			// Stackable items open the count panel instead, which handles quantity and payment.
			ManagerUI.GetPanel<PanelQuestion>().Set(Language.GetString(TranslateState.QuestionBuy, mSelectedItem.Name), onYes, ManagerUI.GetPanel<PanelQuestion>().Hide, ManagerUI.GetPanel<PanelBuy>().mRect);
			ManagerUI.GetPanel<PanelQuestion>().Show();
		}
		else
		{
			ManagerUI.GetPanel<PanelBuyCount>().Set(mSelectedItem);
			ManagerUI.GetPanel<PanelBuyCount>().Show();
		}
		ManagerUI.GetPanel<PanelPreview>().HideSilent();
	}

	/// <summary>
	/// Charges one unit's gold and diamonds and adds one item of the type stored at confirm time.
	/// </summary>
	private void onYes()
	{
		Player.AddGold(-mSelectedItem.PriceGold);
		Player.AddDiamond(-mSelectedItem.PriceDiamonds);
		ManagerUI.GetPanel<PanelInventory>().AddItem(mSelectedItem.Type, 1);
		ManagerUI.GetPanel<PanelQuestion>().Hide();
	}

	public void onUse()
	{
		ItemAction.Use(mSelectedItem);
		if (Player.CurrentScene.Contains("FightMap"))
		{
			// Inside a fight, using an item starts a 20 unit cooldown for that item type, which
			// feeds the cooldown flag of the next Set.
			ManagerUI.GetPanel<PanelUseCooldown>().StartCooldown(mSelectedItem.Type, 20);
		}
		ManagerUI.GetPanel<PanelInventory>().Hide();
		// Clears the selection so a stale item is not reused; the next Set must supply a new one.
		mSelectedItem = null;
		Hide();
	}

	public void onUpgrade()
	{
		// The question names the skill and the rank it will reach, matching the label built in the
		// skill Set.
		ManagerUI.GetPanel<PanelQuestion>().Set(Language.GetString(TranslateState.QuestionBuy, Language.GetString(mSelectedSkill.data.mName) + " " + Language.GetString(TranslateState.Rank, mSelectedSkill.Level + 2)), onYesUpgrade, ManagerUI.GetPanel<PanelQuestion>().Hide, ManagerUI.GetPanel<PanelBuy>().mRect);
		ManagerUI.GetPanel<PanelQuestion>().Show();
		ManagerUI.GetPanel<PanelPreview>().HideSilent();
	}

	private void onYesUpgrade()
	{
		// Charges the costs stored when the preview was filled, not recomputed, then raises the
		// level and refreshes the skills panel so it shows the new rank.
		Player.AddGold(-mUpgradePrice);
		Player.AddDiamond(-mUpgradeDiamonds);
		mSelectedSkill.Level++;
		ManagerUI.GetPanel<PanelQuestion>().Hide();
		ManagerUI.GetPanel<PanelSkills>().Refresh();
	}
}
