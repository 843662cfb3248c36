using UnityEngine;

public static class GlobalVariables
{
    /// <summary>
    /// A new random factor between 0.9 and 1.1 on every read, so equal hits differ a little.
    /// </summary>
    public static float RandomDamageMultiplier
    {
        get { return Random.Range(0.9f, 1.1f); }
    }
}
