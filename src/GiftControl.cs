/*
 * Places reward chests at fixed positions at the start of every wave. When the pool is empty, one
 * chest is spawned per position over time. Later waves hide every pooled chest and re-enable each
 * one at the position with its index, which reruns the chest's OnEnable and rerolls its level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GiftControl : MonoBehaviour
{
    public const int GIFT_LEVEL_1 = 1;
    public const int GIFT_LEVEL_2 = 2;
    public const int GIFT_LEVEL_3 = 3;
    public const int GIFT_LEVEL_4 = 4;

    public Transform[] lstPosGift;

    public GameObject giftObject;

    public GameObject[] lstModel;

    public Transform parentSet;

    List<GiftObject> lstGiftPool = new List<GiftObject>();

    // Start is called before the first frame update
    void Start()
    {

    }

    private void OnEnable()
    {
        EventControl.StartWave += CreateGift;
    }

    private void OnDisable()
    {
        EventControl.StartWave -= CreateGift;
    }

    void CreateGift()
    {
        if (lstGiftPool.Count == 0)
        {
            StartCoroutine(watingCreateGift());
        }
        else
        {
            ClearAllGift();
            // A position with no pooled chest at that index is skipped, so a pool smaller than
            // lstPosGift leaves those positions empty.
            for (int i = 0; i < lstPosGift.Length; i++)
            {
                if (i < lstGiftPool.Count)
                {
                    lstGiftPool[i].gameObject.SetActive(true);
                    lstGiftPool[i].transform.position = lstPosGift[i].position;
                }
            }
        }

    }

    /// <summary>
    /// With four positions, chests appear 1.5, 2, 2.5 and 3 seconds after the wave starts.
    /// </summary>
    IEnumerator watingCreateGift()
    {
        yield return new WaitForSeconds(1);
        for (int i = 0; i < lstPosGift.Length; i++)
        {
            yield return new WaitForSeconds(0.5f);
            GameObject gift = Instantiate(giftObject, lstPosGift[i].position, Quaternion.identity) as GameObject;
            // SetParent keeps the world position by default; scale is then reset to 1 in the new
            // parent's space.
            gift.transform.SetParent(parentSet);
            gift.transform.localScale = new Vector3(1, 1, 1);
            lstGiftPool.Add(gift.GetComponent<GiftObject>());
        }
    }

    void ClearAllGift()
    {
        for (int i = 0; i < lstGiftPool.Count; i++)
        {
            lstGiftPool[i].gameObject.SetActive(false);
        }
    }

}
