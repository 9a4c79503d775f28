/*
 * A breakable reward chest. Each time it is enabled it rolls a reward category and a level, shows
 * the matching model and raises its health by the level. TakeDamage spends one health per hit and
 * plays a hit effect and sound. When health reaches zero the chest waits a second, hides itself
 * and hands its position, category and level to the chest-move effect.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GiftObject : MonoBehaviour
{
    public const int STATE_FLY = 0;
    public const int STATE_TAKEDAMAGE = 2;
    public const int STATE_IDLE = 1;

    /// <summary>
    /// Holds the reward category rolled in OnEnable, from 1 to 6 inclusive, since integer
    /// Random.Range excludes the upper bound.
    /// </summary>
    int category = 0;

    int state = STATE_FLY;

    GameObject player;

    Quaternion quaternionInit;

    public GameObject modelGift1;
    public GameObject modelGift2;
    public GameObject modelGift3;
    public GameObject modelGift4;

    int levelGift;

    public EffectChestControl effectChestControl;

    /// <summary>
    /// Hits left before the reward; Create keeps it between 2 and 6.
    /// </summary>
    int health = 2;

    // Start is called before the first frame update
    void Start()
    {

    }

    private void OnEnable()
    {
        state = STATE_IDLE;
        category = Random.Range(1,7);
        if (player == null)
        {
            player = GameObject.FindWithTag("Player");
        }
        // Values 0 to 9 map to levels with odds of 10% for level 4, 20% for level 3, 30% for level
        // 2 and 40% for level 1.
        int value = Random.Range(0, 10);

        if (value == 0)
        {
            Create(GiftControl.GIFT_LEVEL_4);
        }
        else if (value == 1 || value == 2)
        {
            Create(GiftControl.GIFT_LEVEL_3);
        }
        else if (value == 3 || value == 4 || value == 5)
        {
            Create(GiftControl.GIFT_LEVEL_2);
        }
        else if (value == 6 || value == 7 || value == 8 || value == 9)
        {
            Create(GiftControl.GIFT_LEVEL_1);
        }
    }

    public void Update()
    {
        if (state == STATE_FLY)
        {
            transform.Rotate(Vector3.up * Time.deltaTime * 50);
        }
    }

    void Create(int levelGift)
    {
        this.levelGift = levelGift;
        // Adds the level to whatever health remains and then clamps, so a first roll of level 3
        // gives 2 + 3 = 5 hits.
        health += levelGift;

        health = Mathf.Clamp(health, 2, 6);
        // A pooled chest may still show the model of the level it rolled before.
        modelGift1.SetActive(false);
        modelGift2.SetActive(false);
        modelGift3.SetActive(false);
        modelGift4.SetActive(false);
        switch (levelGift)
        {
            case GiftControl.GIFT_LEVEL_1:
                modelGift1.SetActive(true);
                break;
            case GiftControl.GIFT_LEVEL_2:
                modelGift2.SetActive(true);
                break;
            case GiftControl.GIFT_LEVEL_3:
                modelGift3.SetActive(true);
                break;
            case GiftControl.GIFT_LEVEL_4:
                modelGift4.SetActive(true);
                break;
        }


    }

    public void TakeDamage()
    {
        effectChestControl.setActionEffectHit(transform.position);
        health--;
        if (health <= 0)
        {
            StartCoroutine(GetReward());
        }
        else
        {
            StartCoroutine(watingReturnIdle());
        }
        SoundControl.instance.playFXImpactGift();
    }

    /// <summary>
    /// Landing on an object tagged Map records the resting rotation and stops the fly spin.
    /// </summary>
    private void OnTriggerEnter(Collider coll)
    {
        if (coll.tag == "Map")
        {
            quaternionInit = transform.rotation;
            state = STATE_IDLE;
        }
    }

    IEnumerator watingReturnIdle()
    {
        yield return new WaitForSeconds(0.1f);
        state = STATE_IDLE;
    }

    IEnumerator GetReward()
    {
        state = STATE_IDLE;
        yield return new WaitForSeconds(1);
        // Deactivating the object stops this coroutine only at its next yield, so the reward call
        // below still runs.
        gameObject.SetActive(false);
        EffectGlobal.instance.effectChestMove.SetActionGift(transform.position, category,levelGift);
    }

}
