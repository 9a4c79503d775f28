/*
 * Writes the player level text and fills the HP, Exp and CritDmg sliders.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelInfoPlayer : MonoBehaviour
{

    public Slider sliderHP;
    public Slider sliderExp;
    public Slider sliderCritDmg;

    public Text txtLevel;
    // Use this for initialization
    void Start()
    {

    }

    public void SetTextLevel(int level)
    {
        txtLevel.text = "Level " + level;
    }

    public void SetValueHP(float currentHP, float maxHP)
    {
        // The max is set before the value so the value is clamped to the new range. For example,
        // 150 set against an old max of 100 would otherwise clamp to 100.
        sliderHP.maxValue = maxHP;
        sliderHP.value = currentHP;
    }

    public void SetValueExp(float currentExp, float maxExp)
    {
        sliderExp.maxValue = maxExp;
        sliderExp.value = currentExp;
    }

    public void SetValueCritDmg(float currentCritDmg, float maxCritDmg)
    {
        sliderCritDmg.maxValue = maxCritDmg;
        sliderCritDmg.value = currentCritDmg;
    }
}
