using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A hero standing in the city, shown while it is bought and active; its world button opens the
/// hero's skills and equipment choice.
/// </summary>
public class CityHero : MonoBehaviour
{
    public HeroType Type;

    private static List<CityHero> _heroes = new List<CityHero>();

    private void Awake()
    {
        _heroes.Add(this);
        GetComponentInChildren<Button>().onClick.AddListener(onClick);
    }

    private void Start()
    {
        Refresh();
    }

    private void OnDestroy()
    {
        _heroes.Remove(this);
    }

    public static void Refresh()
    {
        foreach (CityHero hero in _heroes)
        {
            hero.gameObject.SetActive(Hero.Get(hero.Type).Bought && Team.Instance.ActiveHero == hero.Type);
        }
    }

    private void onClick()
    {
        CameraController.SetTarget(transform);
        ManagerUI.GetPanel<PanelChoose>().Set(Hero.Get(Type));
        ManagerUI.GetPanel<PanelChoose>().Show();
    }
}
