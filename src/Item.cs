/*
 * An inventory-style slot that shows an ItemData icon with a stack count and moves items between
 * slots by press, drag and release. OnPointerDown picks the drag source, and OnDrag hides its icon
 * and hands the sprite to PanelDrag. OnPointerUp decides by target slot type, equipment panel,
 * hero level and class, or sell area whether to call Change, list a sell item, or restore the
 * icon. Change merges stacks up to 20, swaps contents, or moves single units into one-item slots.
 * A click shows a preview, and a second click within 0.3 seconds in the City scene sends the item
 * to an open alchemy or crafting slot.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

using System.Collections;

public class Item : MonoBehaviour, IPointerUpHandler, IPointerDownHandler, IDragHandler, IPreview {
  private RectTransform mRect;
  private Image mIcon, mIconEmpty;
  private Button mButton;
  private Text mCount;
  /// <summary>
  /// Null marks an empty slot.
  /// </summary>
  public ItemData Data { get; set; }
  public bool IsDraggable = true;
  public SlotType Slot = SlotType.None;
  /// <summary>
  /// Stack size; the label appears only above 1, and SetEmpty resets it to 1 rather than 0.
  /// </summary>
  [System.NonSerialized]
  public int Count = 1;
  [System.NonSerialized]
  public int DropChance;
  /// <summary>
  /// Marks a single-item slot: Change moves one unit into it, and dragging out of it returns one
  /// unit to the inventory.
  /// </summary>
  public bool DropOnlyOne = false;
  public bool IsCooldown { get; set; }
  /// <summary>
  /// Source found at press and target found at release; Change clears both after a move.
  /// </summary>
  Item mDragItem;
  Item mOverItem;

  void Awake () {
    mRect = GetComponent<RectTransform>();
    mIcon = transform.Find("Icon").GetComponent<Image>();
    // Slots without a preset sprite start with the icon hidden; IconEmpty is the placeholder shown
    // in empty slots when it has a sprite.
    if (mIcon.sprite == null)
      mIcon.gameObject.SetActive(false);
    mIconEmpty = transform.Find("IconEmpty").GetComponent<Image>();
    if (mIconEmpty.sprite == null)
      mIconEmpty.gameObject.SetActive(false);
    mButton = GetComponent<Button>();
    // Clearing first keeps a second Awake run, such as the one Set can trigger, from registering
    // onClick twice.
    mButton.onClick.RemoveAllListeners();
    mButton.onClick.AddListener(onClick);
    mButton.interactable = true;
    mCount = transform.Find("Count").GetComponent<Text>();
  }

  void Start () {
    RefreshCount();
  }

  public void Set (ItemData data, int? count = null) {
    // Set can run before Unity has called Awake, so it initializes the references itself.
    if (mIcon == null)
      Awake();
    if (data != null) {
      Data = data;
      mIcon.gameObject.SetActive(true);
      mIcon.sprite = Content.GetIcon(Data.Type.ToString());
      mIcon.SetNativeSize();
      if (mIconEmpty.sprite != null)
        mIconEmpty.gameObject.SetActive(false);
    }
    else if (!InsideSellViewport) {
      SetEmpty();
    }
    else {
      ManagerUI.GetPanel<PanelBuy>().RemoveSellItem(this);
    }
    RefreshCount();
  }

  public void AddCount (int count) {
    Count += count;
    RefreshCount();
  }

  public void RefreshCount () {
    mCount.gameObject.SetActive(Count > 1);
    mCount.text = Count.ToString();
  }

  public void SetEmpty () {
    Data = null;
    mIcon.gameObject.SetActive(false);
    mIcon.sprite = null;
    Count = 1;
    if (mIconEmpty.sprite != null)
      mIconEmpty.gameObject.SetActive(true);
    RefreshCount();
  }

  public void OnDrag (PointerEventData eventData) {
    // This runs only once the pointer moves, so a plain click keeps the icon visible and just
    // opens a preview.
    if (IsDraggable && mDragItem.Data != null && Tutorial.Instance.CanDragItems) {
      ManagerUI.GetPanel<PanelPreview>().HideSilent();
      ManagerUI.GetPanel<PanelRecipePreview>().HideSilent();
      ManagerUI.GetPanel<PanelDrag>().SetDragItem(mDragItem.mIcon.sprite);
      mDragItem.mIcon.gameObject.SetActive(false);
      // The source slot looks empty while its icon follows the pointer.
      mCount.gameObject.SetActive(false);
      if (mIconEmpty.sprite != null)
        mIconEmpty.gameObject.SetActive(true);
    }
  }

  public void OnPointerDown (PointerEventData eventData) {
    if (!IsDraggable)
      return;
    // The drag source is the Item the press ray hits or that holds it, such as a slot under its
    // count label, which may differ from this component.
    mDragItem = eventData.pointerCurrentRaycast.gameObject.GetComponentInParent<Item>();
    // Highlights the equipment slot the pressed item fits, if the equipment panel exists; release
    // deselects it.
    if (mDragItem && mDragItem.Data != null && ManagerUI.GetPanel<PanelEquipment>() != null)
      ManagerUI.GetPanel<PanelEquipment>().SelectSlot(mDragItem.Data.Slot);
  }

  public void OnPointerUp (PointerEventData eventData) {
    if (!IsDraggable)
      return;
    ManagerUI.GetPanel<PanelDrag>().SetDragItem(null);
    if (ManagerUI.GetPanel<PanelEquipment>() != null)
      ManagerUI.GetPanel<PanelEquipment>().DeselectSlots();
    // An empty source has nothing to drop, so the icon stays hidden.
    if (mDragItem.Data == null) {
      mDragItem.mIcon.gameObject.SetActive(false);
      return;
    }
    RaycastResult result = eventData.pointerCurrentRaycast;
    // Released outside any UI element: the item stays where it was.
    if (result.gameObject == null) {
      mDragItem.mIcon.gameObject.SetActive(true);
      return;
    }
    mOverItem = eventData.pointerCurrentRaycast.gameObject.GetComponentInParent<Item>();
    bool equal = mDragItem == mOverItem;
    // The target must be a different Item outside the sell area; parent.parent is the same check
    // InsideSellViewport makes.
    if (mOverItem != null && !equal && mOverItem.transform.parent.parent.name != "SellViewport") {
      // For a typed item onto a matching slot, a slot outside the equipment panel takes it
      // directly. Inside that panel, the active hero must meet ReqLevel and be able to use its
      // class group.
      if (mDragItem.Data.Slot != SlotType.None && mDragItem.Data.Slot == mOverItem.Slot) {
        if (!mOverItem.transform.IsChildOf(ManagerUI.GetPanel<PanelEquipment>().transform))
          Change(mDragItem, mOverItem);
        else
          if (mDragItem.Data.ReqLevel <= Hero.Get(Team.Instance.ActiveHero).Level) {
            if (Hero.Get(Team.Instance.ActiveHero).mData.CanUseItemClassGroupType(mDragItem.Data.HeroUseClassType))
              Change(mDragItem, mOverItem);
            else {
              mDragItem.mIcon.gameObject.SetActive(true);
              ManagerUI.GetPanel<PanelInfo>().Set(Language.GetString(TranslateState.InvalidItemClassGroup));
              ManagerUI.GetPanel<PanelInfo>().Show();
            }
          }
          else {
            mDragItem.mIcon.gameObject.SetActive(true);
            ManagerUI.GetPanel<PanelInfo>().Set(Language.GetString(TranslateState.TooLowLevel));
            ManagerUI.GetPanel<PanelInfo>().Show();
          }
      }
      else if (mOverItem.Slot == SlotType.None)
        Change(mDragItem, mOverItem);
      else {
        mDragItem.mIcon.gameObject.SetActive(true);
        if (mIconEmpty.sprite != null)
          mIconEmpty.gameObject.SetActive(false);
      }
    }
    else if ((eventData.pointerCurrentRaycast.gameObject.name == "SellViewport" || 
             mOverItem != null && mOverItem.InsideSellViewport) && !mDragItem.InsideSellViewport) {
      ManagerUI.GetPanel<PanelBuy>().AddSellItem(this);
    }
    else {
      // Any other release, including onto the same slot, restores the source icon.
      RefreshCount();
      mDragItem.mIcon.gameObject.SetActive(true);
      if (mIconEmpty.sprite != null)
        mIconEmpty.gameObject.SetActive(false);
    }
  }

  /// <summary>
  /// Relies on sell slots sitting two levels below an object named SellViewport.
  /// </summary>
  public bool InsideSellViewport {
    get { return transform.parent.parent.name == "SellViewport"; }
  }
  
  void Change (Item drag, Item over) {
    // Both drag drops and double-click moves pass through here, so the tutorial gate covers both.
    if (!Tutorial.Instance.CanDragItems)
      return;
    Audio.PlayOneTime(SoundType.item_equipment);
    // An occupied target of another slot type leaves both slots unchanged.
    if (over.Data != null && over.Data.Slot != drag.Data.Slot) {
      drag.mIcon.gameObject.SetActive(true);
      RefreshCount();
      return;
    }
    // Moving from one single-item slot into another changes nothing beyond restoring the icon.
    if (drag.DropOnlyOne) {
      drag.mIcon.gameObject.SetActive(true);
      if (!over.DropOnlyOne) {
        ManagerUI.GetPanel<PanelInventory>().AddItem(drag.Data.Type, 1);
        drag.SetEmpty();
      }
    }
    else {
      if (over.DropOnlyOne) {
        drag.mIcon.gameObject.SetActive(true);
        // An occupied single-item target is left as is. Example: dragging a stack of 5 onto an
        // empty one leaves 1 there and 4 in the source.
        if (over.Data == null) {
          over.Set(drag.Data);
          over.Count = 1;
          drag.Count--;
          if (drag.Count < 1)
            drag.SetEmpty();
          mDragItem = null;
          mOverItem = null;
        }
        RefreshCount();
      }
      else {
        ItemData dragData = drag.Data;
        int dragCount = drag.Count;
        // Stacks of the same stackable type merge up to a cap of 20. Example: 8 onto 15 gives
        // freeSpace 5, so the target becomes 20 and the source keeps 3; 4 onto 15 fits, so the
        // target becomes 19 and the source empties.
        if (over.Data != null && drag.Data.Type == over.Data.Type && over.Data.Stackable) {
          int freeSpace = 20 - over.Count;
          if (drag.Count <= freeSpace) {
            over.Count += drag.Count;
            over.RefreshCount();
            drag.SetEmpty();
          }
          else {
            if (over.Count < 20) {
              over.Count = 20;
              drag.Count -= freeSpace;
              drag.mIcon.gameObject.SetActive(true);
            }
            else {
              drag.mIcon.gameObject.SetActive(true);
            }
          }
          over.RefreshCount();
          drag.RefreshCount();
        }
        else {
          // Otherwise the slots trade data and counts. dragData and dragCount were saved first
          // because drag is overwritten before over receives them.
          drag.Count = over.Count;
          over.Count = dragCount;
          drag.Set(over.Data);
          over.Set(dragData);
        }
        mDragItem = null;
        mOverItem = null;
      }
    }
  }

  public void onClick () {
    if (Data == null)
      return;
    // In the World scene the preview also shows the drop chance. Outside it, recipe items open the
    // recipe preview instead.
    bool world = Player.CurrentScene == "World";
    ManagerUI.GetPanel<PanelPreview>().SetDropChanceTextActive(world);
    if (world) {
      ManagerUI.GetPanel<PanelPreview>().ShowSilent();
      ManagerUI.GetPanel<PanelPreview>().Set(mRect, Data, Data.Use == TranslateState.FarmingUse, IsCooldown, Count);
      ManagerUI.GetPanel<PanelPreview>().SetDropChanceTextValue(this);
    }
    else {
      // An item counts as a recipe when any alchemy or crafting combination lists its type as
      // Recipe.
      if (Content.CombinationsAlchemy.List.Find(i => i.Recipe == Data.Type) != null ||
          Content.CombinationsCrafting.List.Find(i => i.Recipe == Data.Type) != null) {
        ManagerUI.GetPanel<PanelRecipePreview>().Show();
        ManagerUI.GetPanel<PanelRecipePreview>().Set(mRect, Data, false);
      }
      else {
        ManagerUI.GetPanel<PanelPreview>().ShowSilent();
        ManagerUI.GetPanel<PanelPreview>().Set(mRect, Data, Data.Use == TranslateState.FarmingUse, IsCooldown, Count);
      }
      
      PanelInventory.SelectedIndex = mRect.GetSiblingIndex();
      if (Player.CurrentScene == "City") {
        // The first click opens a 0.3-second window, and a click inside it counts as a double
        // click.
        if (!_waitForSecondClick) {
          StartCoroutine(WaitForDoubleClickCoroutine());
        }
        else {
          // A double click on an inventory slot sends the item to the open alchemy or crafting
          // panel. Ingredients go to a free slot if one exists, and recipes go to the recipe slot,
          // both through Change.
          if (transform.IsChildOf(ManagerUI.GetPanel<PanelInventory>().transform)) {
            if (ManagerUI.GetPanel<PanelAlchemy>().gameObject.activeInHierarchy) {
              if (Data.Slot == SlotType.Alchemy) {
                Item itemSlot = ManagerUI.GetPanel<PanelAlchemy>().GetItemSlotWhenEmpty();
                if (itemSlot != null) {
                  Change(this, itemSlot);
                }

              }
              else if (Data.Slot == SlotType.AlchemyRecipe) {
                Change(this, ManagerUI.GetPanel<PanelAlchemy>().GetRecipeItem());
              }
            }
            else if (ManagerUI.GetPanel<PanelCrafting>().gameObject.activeInHierarchy) {
              if (Data.Slot == SlotType.Craft) {
                Item itemSlot = ManagerUI.GetPanel<PanelCrafting>().GetItemSlotWhenEmpty();
                if (itemSlot != null) {
                  Change(this, itemSlot);
                }
              }
              else if (Data.Slot == SlotType.CraftRecipe) {
                Change(this, ManagerUI.GetPanel<PanelCrafting>().GetRecipeItem());
              }
            }
            else if (ManagerUI.GetPanel<PanelEquipment>().gameObject.activeInHierarchy) {
              Debug.Log("Equipment");
            }
          }
        }
      }
    }
  }

  bool _waitForSecondClick;
  /// <summary>
  /// Keeps _waitForSecondClick true for 0.3 seconds after a first click in the City scene.
  /// </summary>
  public IEnumerator WaitForDoubleClickCoroutine() {
    _waitForSecondClick = true;
    yield return new WaitForSeconds(0.30f);
    _waitForSecondClick = false;
  }
}
