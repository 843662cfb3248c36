/*
 * Acts as a static hub for the UI canvas. Awake caches the canvas, the black and block overlay
 * screens, a scene object named "3DRenderer" and every direct child that carries a Panel, then
 * hides the black screen and the 3D renderer. Other code reaches panels and overlays only through
 * the static members, so Awake must have run before any of them is used.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;

public class ManagerUI : MonoBehaviour
{
    public static ManagerUI instance = null;
    public static Canvas Canvas = null;

    public static readonly Color mDisableTextColor = new Color(1f, 1f, 1f, 0.2f);
    public static readonly Color mNormalTextColor = new Color(1f, 1f, 1f, 1f);

    public static bool IsBlackScreenActive { get { return mBlackScreen.gameObject.activeInHierarchy; } }

    private static RectTransform mBlackScreen = null;
    private static RectTransform mBlockScreen = null;
    private static GameObject m3DRender = null;

    private static List<Panel> mPanels = new List<Panel>();

    private void Awake()
    {
        instance = this;
        Canvas = GetComponent<Canvas>();
        mBlackScreen = transform.Find("BlackScreen").GetComponent<RectTransform>();
        mBlackScreen.gameObject.SetActive(false);
        mBlockScreen = transform.Find("BlockScreen").GetComponent<RectTransform>();

        // The list is static and outlives this instance, so clearing it keeps panels from an
        // earlier load from piling up.
        mPanels.Clear();

        m3DRender = GameObject.Find("3DRenderer");

        foreach (Transform child in transform)
        {
            if (child.GetComponent<Panel>())
            {
                mPanels.Add(child.GetComponent<Panel>());
            }
        }

        Set3DRenderer(false);
    }

    public static T GetPanel<T>() where T : class
    {
        foreach (var panel in mPanels)
        {
            // Only an exact runtime type matches, so asking for a base type returns null unless
            // some panel is exactly that type.
            if (panel.GetType() == typeof(T))
                return panel as T;
        }

        return null;
    }

    public static void SetBlackScreen(bool state, RectTransform rect)
    {
        mBlackScreen.anchoredPosition = Vector2.zero;
        // When showing, the overlay moves to the sibling slot just before the given panel so it
        // draws beneath it; when hiding, it returns to the first slot.
        mBlackScreen.SetSiblingIndex(state ? rect.GetSiblingIndex() - 1 : 0);
        mBlackScreen.gameObject.SetActive(state);
    }

    public static void SetBlackScreen(bool state)
    {
        mBlackScreen.gameObject.SetActive(state);
    }

    public static void BlockScreen(bool state)
    {
        mBlockScreen.anchoredPosition = Vector2.zero;
        mBlockScreen.gameObject.SetActive(state);
    }

    public static void Set3DRenderer(bool active)
    {
        m3DRender.gameObject.SetActive(active);
    }

    public static void UpdateTranslations(Language.Type type)
    {
        foreach (Translation item in FindObjectOfType<ManagerUI>().GetComponentsInChildren<Translation>(true))
        {
            item.UpdateText(type);
        }
    }

    public static Panel GetLastActivePanel(params string[] exceptNames)
    {
        // Returns the active panel that comes last in child order, skipping any whose name is in
        // exceptNames; with no match it returns null.
        return mPanels.LastOrDefault(x => !exceptNames.Contains(x.name) && x.gameObject.activeInHierarchy);
    }
}
