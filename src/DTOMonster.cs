using UnityEngine;

// A monster's stats; values are set on the prefab, id and level by MonsterObject.CreatedModel.
[System.Serializable]
public class DTOMonster
{
    public int id;
    public int level;
    public float hpMax;
    public float hpCurrent;
    public float viewRange;
    public float armor;
    public float damage;
    public float exp;
}
