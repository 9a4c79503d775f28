/*
 * Every half second while enabled, turns this object to face the main camera, ignoring height so
 * it only yaws.
 */
using UnityEngine;

public class CanvasLatNguocHPBar : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnEnable()
	{
		InvokeRepeating("invokeLookAt",0.5f,0.5f);
	}

	void OnDisable()
	{
		CancelInvoke("invokeLookAt");
	}

	void invokeLookAt()
	{
		Vector3 lookPoint = Camera.main.transform.position;
		lookPoint.y = transform.position.y;
		transform.LookAt(lookPoint);
	}
}
