/*
 * Finds the nearest Panel above a RectTransform by walking up from its parent. If no ancestor has
 * a Panel, trans becomes null and the next GetComponent call throws.
 */
using UnityEngine;
using UnityEngine.UI;

public static class ExtensionMethods
{
    public static Panel GetParentPanel(this RectTransform rect)
    {
        Panel panel = null;
        Transform trans = rect.parent;

        while (panel == null)
        {
            if (trans.GetComponent<Panel>() == false)
            {
                trans = trans.parent;
            }
            else
            {
                panel = trans.GetComponent<Panel>();
            }
        }

        return panel;
    }
}
