using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reuses released objects: Create takes a released object of the same key before it instantiates
/// the prefab, and Destroy deactivates the object and takes it out of its parent.
/// </summary>
public static class PoolManager
{
    private static Dictionary<string, List<GameObject>> _released = new Dictionary<string, List<GameObject>>();
    private static Dictionary<GameObject, string> _keys = new Dictionary<GameObject, string>();

    public static GameObject Create(GameObject prefab, Vector3 position, Vector3 scale, Vector3 rotation, Transform parent, string key)
    {
        GameObject obj = null;
        List<GameObject> released;
        if (_released.TryGetValue(key, out released))
        {
            // Objects destroyed with their scene are dropped here.
            released.RemoveAll(x => x == null);
            if (released.Count > 0)
            {
                obj = released[0];
                released.RemoveAt(0);
            }
        }

        if (obj == null)
        {
            // Made at the root, where it wakes even when its parent is hidden, then put under it.
            obj = Object.Instantiate(prefab);
            _keys[obj] = key;
        }
        obj.transform.SetParent(parent, false);

        obj.transform.localScale = scale;
        obj.transform.rotation = Quaternion.Euler(rotation.x, rotation.y, rotation.z);
        obj.transform.position = position;
        obj.SetActive(true);
        return obj;
    }

    public static GameObject Create(GameObject prefab, Vector3 position, Transform parent)
    {
        return Create(prefab, position, prefab.transform.localScale, prefab.transform.localRotation.eulerAngles, parent, prefab.name);
    }

    public static void Destroy(GameObject obj)
    {
        string key;
        if (!_keys.TryGetValue(obj, out key))
        {
            Object.Destroy(obj);
            return;
        }

        obj.SetActive(false);
        obj.transform.SetParent(null, false);
        if (!_released.ContainsKey(key))
        {
            _released.Add(key, new List<GameObject>());
        }
        _released[key].Add(obj);
    }
}
