/*
 * Base for list panels whose rows are pooled prefab instances. AddContentItem spawns a row under a
 * content transform and records both its T component and its GameObject. Hide or ClearContent
 * returns every recorded row to the pool.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base class for panels with dynamic content, for example panels with lists
/// </summary>
/// <typeparam name="T"></typeparam>
public class PanelDynamicContent<T> : Panel
{
    protected List<T> mContentItem = new List<T>();
    private List<GameObject> mObjects = new List<GameObject>();

    public PanelDynamicContent()
    {
     
    }

    protected void AddContentItem(GameObject prefab, RectTransform content)
    {
        GameObject go = PoolManager.Create(prefab, Vector3.zero, content);
        go.name = go.name.Replace("(Clone)", string.Empty);
        go.transform.localPosition = Vector3.zero;
        // The two lists grow together, so index i in one matches index i in the other.
        mContentItem.Add(go.GetComponent<T>());
        mObjects.Add(go);
    }

    public override void Hide()
    {
        base.Hide();
        ClearContent();
    }

    protected void ClearContent()
    {
        for (int i = 0; i < mObjects.Count; i++)
        {
            PoolManager.Destroy(mObjects[i]);
        }

        mContentItem.Clear();
        mObjects.Clear();
    }
}
