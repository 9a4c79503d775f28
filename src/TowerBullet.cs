/*
 * A single reusable tower projectile that SetAction sends toward a world point at 10 units per
 * second. It deactivates when it comes within about 0.7 units of the target or when it hits a
 * Player, dealing 5 damage.
 */
using UnityEngine;

public class TowerBullet : MonoBehaviour
{
    private Vector3 moveto;
    private Vector3 posInit;
    // Use this for initialization
    void Start()
    {

    }

    public void SetAction(Vector3 moveTo)
    {
        this.moveto = moveTo;
        gameObject.SetActive(true);

        // Zero marks the start position as not yet recorded, so only the first call captures it
        // and later shots restart from there.
        if (posInit == Vector3.zero)
        {
            posInit = transform.localPosition;
        }
        transform.localPosition = posInit;
    }

    // Update is called once per frame
    void Update()
    {
        if (gameObject.activeInHierarchy)
        {
            transform.position = Vector3.MoveTowards(transform.position, moveto, Time.deltaTime * 10);
            if ((transform.position - moveto).sqrMagnitude < 0.5f)
            {
                gameObject.SetActive(false);
            }
        }
    }

    void OnTriggerEnter(Collider coll)
    {
        if (coll.tag == "Player")
        {
            Player player = coll.gameObject.GetComponent<Player>();
            player.TakeDamage(5);
            gameObject.SetActive(false);
        }
    }
}
