/*
 * Lets the player spin this object by dragging with the mouse. Each frame, the horizontal movement
 * since the last frame turns it about the vertical axis, with a rightward drag turning it via
 * Vector3.down.
 */
using UnityEngine;

public class PlayerAnimHome : MonoBehaviour
{
    //variable for touch theory
      public float sSpeedRotate = 10f;
	Vector3 lasPos = Vector3.zero;
	
	void Start ()
	{
	
	}
	
	void Update ()
	{
        if (Input.GetMouseButtonDown(0))
        {
            lasPos = Input.mousePosition;
        }
        else
        if (Input.GetMouseButton(0))
		{
            	//touch theory no use input.getAxis
		Vector3 dic = Input.mousePosition - lasPos;
        transform.Rotate(Vector3.down * dic.x * Time.deltaTime * sSpeedRotate);
		lasPos = Input.mousePosition;
		}
	}
}
