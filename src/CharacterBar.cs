/*
 * Finds the bar's Canvas, sliders and level text once in Awake, then offers setters for visibility
 * and level.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The world canvas over a character: health and mana sliders and the level.
/// </summary>
public class CharacterBar : MonoBehaviour
{
    [System.NonSerialized]
    public Slider mHealth;
    [System.NonSerialized]
    public Slider mMana;

    private Canvas _canvas;
    private Text _level;

    private void Awake()
    {
        _canvas = GetComponent<Canvas>();
        mHealth = transform.Find("Health").GetComponent<Slider>();
        Transform mana = transform.Find("Mana");
        // Mana is optional, so mMana is null on bars without a Mana child.
        mMana = mana != null ? mana.GetComponent<Slider>() : null;
        _level = transform.Find("Level").GetComponent<Text>();
    }

    public void SetCanvasVisible(bool state)
    {
        // Only the Canvas is switched, so the object and its scripts stay active.
        _canvas.enabled = state;
    }

    public void SetLevel(int level)
    {
        _level.text = level.ToString();
    }
}
