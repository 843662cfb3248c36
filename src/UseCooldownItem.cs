using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows an item type that can't be used until its cooldown ends; the inventory keeps that type
/// locked meanwhile.
/// </summary>
public class UseCooldownItem : MonoBehaviour
{
    public void StartCooldown(ItemType type, int seconds)
    {
        gameObject.SetActive(true);
        transform.Find("Icon").GetComponent<Image>().sprite = Content.GetIcon(type.ToString());
        StartCoroutine(Cooldown(type, seconds));
    }

    private IEnumerator Cooldown(ItemType type, float seconds)
    {
        Text time = transform.Find("Time").GetComponent<Text>();
        while (seconds > 0)
        {
            ManagerUI.GetPanel<PanelInventory>().LockUseAllItemsOfType(type);
            time.text = Mathf.CeilToInt(seconds).ToString();
            yield return null;
            seconds -= Time.deltaTime;
        }
        ManagerUI.GetPanel<PanelInventory>().UnlockUseAllItemsOfType(type);
        gameObject.SetActive(false);
    }
}
