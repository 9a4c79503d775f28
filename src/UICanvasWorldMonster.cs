/*
 * Drives a monster's world-space HP slider and floating number; setValue sets the maximum before
 * the value so the slider clamps against the new range.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICanvasWorldMonster : MonoBehaviour {

    //Reference
    public Slider sliderHP;
    public TextFlyMonster txtTextFly;
	
	// Use this for initialization
	void Start () {
	
	}

    public void setValue(float currentValue, float maxValue)
    {
        sliderHP.maxValue = maxValue;
        sliderHP.value    = currentValue;
    }

    public void SetFlyText(int text)
    {
        txtTextFly.SetTextFly(text);
    }
}
