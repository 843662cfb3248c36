using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The farm of the city and its fields; the seeds the player chose to plant wait here.
/// </summary>
public class Farm : MonoBehaviour
{
    public static Farm Instance;
    public static ItemData mSelectedSeeds;

    [System.NonSerialized]
    public List<FarmGround> FarmGround = new List<FarmGround>();

    private void Awake()
    {
        Instance = this;
        mSelectedSeeds = null;
        FarmGround = GetComponentsInChildren<FarmGround>(true).ToList();
    }
}
