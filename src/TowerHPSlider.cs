/*
 * World-space tower health bar. SetValue scales the sprite's x by the HP fraction, so 250 of 500
 * gives 0.5. Once a second the bar turns to face the player horizontally.
 */
using UnityEngine;

public class TowerHPSlider : MonoBehaviour
{

    public SpriteRenderer mSpriteHP;

    void Start()
    {
        InvokeRepeating("InvokeLookPlayer", 1f, 1f);
    }

    public void SetValue(float value, float maxValue)
    {
        mSpriteHP.transform.localScale = new Vector3(value / maxValue, mSpriteHP.transform.localScale.y, mSpriteHP.transform.localScale.z);
    }

    void InvokeLookPlayer()
    {
        Vector3 lookPoint = Player.instance.myTransform.position;
        lookPoint.y = transform.position.y;
        transform.LookAt(lookPoint);
    }
}
