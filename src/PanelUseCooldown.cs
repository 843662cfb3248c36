/*
 * Holds a fixed pool of cooldown indicators, collected in Awake including inactive ones.
 * StartCooldown gives each request to the first indicator that is not active. When every indicator
 * is busy, the request is silently dropped.
 */
using System.Linq;
using UnityEngine;

public class PanelUseCooldown : Panel
{
    private UseCooldownItem[] _useCooldownItemArray;

    public override void Awake()
    {
        _useCooldownItemArray = transform.GetComponentsInChildren<UseCooldownItem>(true);
    }

    public void StartCooldown(ItemType type, int seconds)
    {
        // An inactive indicator counts as free. Children are returned in hierarchy order, so the
        // earliest free one is reused first.
        UseCooldownItem item = _useCooldownItemArray.FirstOrDefault(x => !x.gameObject.activeInHierarchy);
        if (item != null)
        {
            item.StartCooldown(type, seconds);
        }
    }
}
