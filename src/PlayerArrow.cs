/*
 * Turns this object to face the first child of monsterParent, rotating only about the vertical
 * axis. The indicator is shown only when a child exists, and HideFollowMonster switches it off.
 */
using UnityEngine;

public class PlayerArrow : MonoBehaviour {

   public  GameObject monsterParent;

     public GameObject arrow;

	
	 public  void  FollowMonster ()
	{
        Debug.Log("FollowMonster");
		if (monsterParent.transform.childCount > 0)
		{
             arrow.SetActive(true);
             transform.LookAt (monsterParent.transform.GetChild (0).transform);
			Vector3 eulerAngles = transform.eulerAngles;
			// Pitch and roll are zeroed so the indicator stays level even when the monster is
			// higher or lower.
			eulerAngles.x = 0f;
			eulerAngles.z = 0f;
			transform.eulerAngles = eulerAngles;
		}
	}
	
	public void  HideFollowMonster ()
	{
        arrow.SetActive(false);
	}
}
