/*
 * An asset holding the list of item records.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu()]
public class ItemDataList : ScriptableObject
{
    public List<ItemData> Data = new List<ItemData>();
}
