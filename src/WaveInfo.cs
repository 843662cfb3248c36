using UnityEngine.UI;

/// <summary>
/// Shows which wave of the fight is coming, e.g. "2/3".
/// </summary>
public class WaveInfo : Panel
{
    private Text _text;

    public override void Awake()
    {
        base.Awake();
        _text = transform.Find("Text").GetComponent<Text>();
    }

    public void SetWaveInfo(int left, int total)
    {
        _text.text = (total - left + 1) + "/" + total;
        ShowSilent();
    }
}
