/*
 * Launches the three archer attacks requested by Player.SetState. Each shoot method starts a
 * coroutine that waits 0.8, 0.6 or 1 second, then spawns or reuses a projectile at the player's
 * position and plays its skill sound. Each attack kind keeps its own list. While a list has fewer
 * than maxpool entries, a new instance is created; after that, the first inactive entry is
 * reactivated.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;
public class PlayerArcherAttackControl : MonoBehaviour
{

    public Transform myTransform;
    public GameObject objArcherAttack1;
    public GameObject objArcherAttack2;
    public GameObject objArcherAttack3;

    /// <summary>
    /// One pool per attack kind. Entries are only added while a list is below maxpool and are never
    /// removed, so each list holds at most five.
    /// </summary>
    List<GameObject> 	lstArcherAttack1 = new List<GameObject>();
    List<GameObject> 	lstArcherAttack2 = new List<GameObject>();
    List<GameObject> 	lstArcherAttack3 = new List<GameObject>();
	
	/// <summary>
	/// With all five projectiles of one kind still active, a further shot finds no inactive entry
	/// and launches nothing, though the sound still plays.
	/// </summary>
	int maxpool=5;

	
	void Start()
	{
	
	}

    public void ArcherShoot1()
    {
        // The shot follows after a delay, and each call queues its own coroutine, so quick
        // repeated calls each produce a shot.
        StartCoroutine(watingShoot1());
    }


    IEnumerator watingShoot1()
    {
        yield return new WaitForSeconds(0.8f);
        if (lstArcherAttack1.Count >= maxpool)
        {
            for (int i = 0; i < lstArcherAttack1.Count; i++)
            {
                if (!lstArcherAttack1[i].activeInHierarchy)
                {
                    // Reactivating the entry runs its OnEnable, which is where PlayerArcherAttack1
                    // takes the player's current facing.
                    lstArcherAttack1[i].transform.localPosition = Player.instance.myTransform.position;
                    lstArcherAttack1[i].SetActive(true);
                    break;
                }
            }
        }
        else
        {
            GameObject obj = Instantiate(objArcherAttack1, Vector3.zero, Quaternion.identity) as GameObject;
            // Kept inactive while it is parented and positioned, so its OnEnable runs once, after
            // placement.
            obj.SetActive(false);
            obj.transform.SetParent(transform);
            obj.transform.localPosition = Player.instance.myTransform.position;
            obj.SetActive(true);
            lstArcherAttack1.Add(obj);
        }
           SoundControl.instance.playFXSkill1();
    }

    public void ArcherShoot2()
    {
        StartCoroutine(watingShoot2());
    }


    IEnumerator watingShoot2()
    {
        // The second attack fires sooner, 0.6 seconds after the call.
        yield return new WaitForSeconds(0.6f);
        if (lstArcherAttack2.Count >= maxpool)
        {
            for (int i = 0; i < lstArcherAttack2.Count; i++)
            {
                if (!lstArcherAttack2[i].activeInHierarchy)
                {
                    lstArcherAttack2[i].transform.localPosition = Player.instance.myTransform.position;
                    lstArcherAttack2[i].SetActive(true);
                    break;
                }
            }
        }
        else
        {
            GameObject obj = Instantiate(objArcherAttack2, Vector3.zero, Quaternion.identity) as GameObject;
            obj.SetActive(false);
            obj.transform.SetParent(transform);
            obj.transform.localPosition = Player.instance.myTransform.position;
            obj.SetActive(true);
            lstArcherAttack2.Add(obj);
        }
        SoundControl.instance.playFXSkill2();
        
    }

    public void ArcherShoot3()
    {
        StartCoroutine(watingShoot3());
    }


    IEnumerator watingShoot3()
    {
        // The third attack waits a full second before launching.
        yield return new WaitForSeconds(1f);
        if (lstArcherAttack3.Count >= maxpool)
        {
            for (int i = 0; i < lstArcherAttack3.Count; i++)
            {
                if (!lstArcherAttack3[i].activeInHierarchy)
                {
                    lstArcherAttack3[i].transform.localPosition = Player.instance.myTransform.position;
                    lstArcherAttack3[i].SetActive(true);
                    break;
                }
            }
        }
        else
        {
            GameObject obj = Instantiate(objArcherAttack3, Vector3.zero, Quaternion.identity) as GameObject;
            obj.SetActive(false);
            obj.transform.SetParent(transform);
            obj.transform.localPosition = Player.instance.myTransform.position;
            obj.SetActive(true);
            lstArcherAttack3.Add(obj);
        }
        SoundControl.instance.playFXSkill3();
    }
}
