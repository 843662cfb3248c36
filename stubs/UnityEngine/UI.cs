// Stand-in for UnityEngine.UI (Unity is the host and is not here): graphics, selectables with their
// events, scroll views and layout groups (their data only; layout is not computed).
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    [DisallowMultipleComponent]
    public class Graphic : MonoBehaviour
    {
        [SerializeField] private Color mColor = Color.white;
        [SerializeField] private Material mMaterial;
        [SerializeField] private bool mRaycastTarget = true;

        public Color color { get => mColor; set => mColor = value; }

        /// <summary>Null means the default UI material.</summary>
        public Material material { get => mMaterial; set => mMaterial = value; }
        public bool raycastTarget { get => mRaycastTarget; set => mRaycastTarget = value; }

        /// <summary>The art is blank placeholders without a size, so the rectangle keeps its size.</summary>
        public void SetNativeSize()
        {
        }
    }

    public class Text : Graphic
    {
        [SerializeField] private string mText = string.Empty;

        public string text { get => mText; set => mText = value ?? string.Empty; }
    }

    public class Image : Graphic
    {
        [SerializeField] private Sprite mSprite;
        [SerializeField] private float mFillAmount = 1f;

        public Sprite sprite { get => mSprite; set => mSprite = value; }
        public float fillAmount { get => mFillAmount; set => mFillAmount = Mathf.Clamp01(value); }
    }

    public class RawImage : Graphic
    {
        [SerializeField] private Texture mTexture;

        public Texture texture { get => mTexture; set => mTexture = value; }
    }

    public class Selectable : MonoBehaviour
    {
        [SerializeField] private bool mInteractable = true;
        [SerializeField] private Graphic mTargetGraphic;

        public bool interactable { get => mInteractable; set => mInteractable = value; }

        /// <summary>The target graphic as an Image, else the object's own Image (what the editor assigns).</summary>
        public Image image
        {
            get => mTargetGraphic as Image ?? GetComponent<Image>();
            set => mTargetGraphic = value;
        }

        /// <summary>Interactable, and no CanvasGroup above forbids it.</summary>
        internal bool IsInteractable()
        {
            if (!mInteractable)
            {
                return false;
            }
            // This loop checks the CanvasGroup of every ancestor up to the root. Unity stops
            // climbing at a group whose ignoreParentGroups is set, and this loop never does, so
            // here a non-interactable group higher up still blocks the control.
            for (Transform t = transform; !(t is null); t = t.parent)
            {
                CanvasGroup group = t.GetComponent<CanvasGroup>();
                if (!(group is null) && group.enabled && !group.interactable)
                {
                    return false;
                }
            }
            return true;
        }
    }

    public class Button : Selectable
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent
        {
        }

        [SerializeField] private ButtonClickedEvent mOnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick { get => mOnClick; set => mOnClick = value; }
    }

    public class Toggle : Selectable
    {
        [Serializable]
        public class ToggleEvent : UnityEvent<bool>
        {
        }

        [SerializeField] private bool mIsOn;
        [SerializeField] private ToggleGroup mGroup;
        [SerializeField] private ToggleEvent mOnValueChanged = new ToggleEvent();

        public ToggleEvent onValueChanged { get => mOnValueChanged; set => mOnValueChanged = value; }

        /// <summary>
        /// Setting it fires onValueChanged when it changes; in a group, turning one on turns the
        /// others off, and the last one on stays on unless the group allows switching off.
        /// </summary>
        public bool isOn
        {
            get => mIsOn;
            set
            {
                ToggleGroup group = mGroup;
                if (!value && group && !group.allowSwitchOff && mIsOn && !group.AnyOtherOn(this))
                {
                    return;
                }
                if (mIsOn == value)
                {
                    return;
                }
                mIsOn = value;
                if (value && group)
                {
                    group.TurnOthersOff(this);
                }
                mOnValueChanged.Invoke(value);
            }
        }

        public ToggleGroup group
        {
            get => mGroup;
            set
            {
                mGroup = value;
                if (mIsOn && value)
                {
                    value.TurnOthersOff(this);
                }
            }
        }
    }

    public class ToggleGroup : MonoBehaviour
    {
        [SerializeField] private bool mAllowSwitchOff;

        public bool allowSwitchOff { get => mAllowSwitchOff; set => mAllowSwitchOff = value; }

        private Toggle[] Members() => Array.FindAll(FindObjectsOfType<Toggle>(), t => t.group == this);
        internal bool AnyOtherOn(Toggle toggle) => Array.Exists(Members(), t => t != toggle && t.isOn);

        internal void TurnOthersOff(Toggle toggle)
        {
            bool allow = mAllowSwitchOff;
            mAllowSwitchOff = true;
            foreach (Toggle t in Members())
            {
                if (t != toggle)
                {
                    t.isOn = false;
                }
            }
            mAllowSwitchOff = allow;
        }
    }

    public class Slider : Selectable
    {
        [SerializeField] private float mMinValue;
        [SerializeField] private float mMaxValue = 1f;
        [SerializeField] private float mValue;

        public float minValue
        {
            get => mMinValue;
            set
            {
                mMinValue = value;
                this.value = mValue;
            }
        }

        public float maxValue
        {
            get => mMaxValue;
            set
            {
                mMaxValue = value;
                this.value = mValue;
            }
        }

        /// <summary>Clamped to minValue..maxValue.</summary>
        public float value
        {
            get => mValue;
            set
            {
                float v = Mathf.Clamp(value, Math.Min(mMinValue, mMaxValue), Math.Max(mMinValue, mMaxValue));
                // Unity's Slider also rounds the value when wholeNumbers is set, and invokes
                // onValueChanged when the value changes. This stub has neither, so nothing is
                // notified when the value, minValue or maxValue is set.
                mValue = v;
            }
        }

        public float normalizedValue
        {
            get => Mathf.Approximately(mMinValue, mMaxValue) ? 0f : (mValue - mMinValue) / (mMaxValue - mMinValue);
            set => this.value = mMinValue + (mMaxValue - mMinValue) * Mathf.Clamp01(value);
        }
    }

    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : MonoBehaviour
    {
    }

    [RequireComponent(typeof(RectTransform))]
    public abstract class LayoutGroup : MonoBehaviour
    {
        [SerializeField] private RectOffset mPadding = new RectOffset();

        public RectOffset padding { get => mPadding; set => mPadding = value; }
    }

    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        [SerializeField] private float mSpacing;

        public float spacing { get => mSpacing; set => mSpacing = value; }
    }

    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
    }

    public class GridLayoutGroup : LayoutGroup
    {
    }
}
