using UnityEngine;

public class ButtonSpinRotate : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Spins 100 degrees per second around the screen axis, scaled by timeScale, so it freezes
		// while paused.
		transform.Rotate(Vector3.forward * Time.deltaTime * 100);
	}
}
