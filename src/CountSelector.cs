using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Picks a count from 1 to 20 with its plus and minus buttons; Refresh tells of every change made
/// with them.
/// </summary>
public class CountSelector : MonoBehaviour
{
    private const int Max = 20;

    public event Action Refresh;

    private Text _text;
    private int _count = 1;

    public int Count
    {
        get { return _count; }
        set
        {
            _count = Mathf.Clamp(value, 1, Max);
            _text.text = _count.ToString();
        }
    }

    public void Init()
    {
        _text = transform.Find("Count").GetComponent<Text>();
        transform.Find("Plus").GetComponent<Button>().onClick.AddListener(() => Change(1));
        transform.Find("Minus").GetComponent<Button>().onClick.AddListener(() => Change(-1));
        Count = 1;
    }

    private void Change(int step)
    {
        Count += step;
        if (Refresh != null) Refresh();
    }
}
