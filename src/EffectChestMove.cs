using UnityEngine;

// The reward of a broken chest: flies from the chest to the player, then pays out there.
// Sits on an active object; objGift is the flying object, hidden between gifts.
public class EffectChestMove : MonoBehaviour
{
    public GameObject objGift;
    public float speed = 10f;

    bool flying;
    int category;
    int level;

    public void SetActionGift(Vector3 pos, int category, int level)
    {
        // A reward still in flight is paid at once, so it is not lost.
        if (flying)
            Player.instance.SetGiftReward(this.category, this.level);

        this.category = category;
        this.level = level;
        objGift.transform.position = pos;
        objGift.SetActive(true);
        flying = true;
    }

    void Update()
    {
        if (!flying)
            return;

        Transform gift = objGift.transform;
        Vector3 target = Player.instance.myTransform.position;
        gift.position = Vector3.MoveTowards(gift.position, target, speed * Time.deltaTime);

        if ((target - gift.position).magnitude <= 0.5f)
        {
            flying = false;
            objGift.SetActive(false);
            Player.instance.SetGiftReward(category, level);
        }
    }
}
