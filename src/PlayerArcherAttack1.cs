/*
 * Moves a spinning projectile. On enable, it captures the player's facing; each frame it then
 * spins about its own up axis and flies along that captured direction in world space, so later
 * player turns do not steer it.
 */
using UnityEngine;

public class PlayerArcherAttack1 : MonoBehaviour {

    public Transform myTransform;
    public PlayerArcherAttackControl playerArcherAttackControl;
    public float speedRotate = 500f;
    public float speedMove = 100f;

    Vector3 vForward = Vector3.zero;

	void  Start () 
	{
	
	}

    void OnEnable()
    {
        vForward = Player.instance.transform.forward;
    }
	
	void Update () 
	{
        if(gameObject.activeInHierarchy)
        {
            myTransform.Rotate(Vector3.up * Time.deltaTime * speedRotate);
            myTransform.Translate(vForward * Time.deltaTime * speedMove, Space.World); 

        }
	}
}
