using UnityEngine;

// The player's stats; values are set in the scene, level comes from the saved data.
[System.Serializable]
public class DTOPlayer
{
    public int level;
    public float hpMax;
    public float hpCurrent;
    public float expCurrent;
    public float expUpLevel;
    public float timeCriticalDamage;
    public float CriticalDamageMax;
    public bool BoolCriticalDmg;
    public float damageOne;
    public float damageTwo;
    public float damageThree;
    public float damageThree2;
}
