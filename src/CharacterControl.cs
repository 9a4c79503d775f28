using UnityEngine;
using Soomla.Store;
using Plugin;

public enum AttackColliderCategory
{
    /// <summary>
    /// Values start at 1, so a default 0 matches neither member.
    /// </summary>
    Range = 1,
    Melee = 2
}

public delegate void ButtonOK();
public delegate void ButtonYes();

// Player states held in Utils.statePlayer (PlayerAnim uses these numbers).
public enum StatePlayer
{
    IDLE = 0,
    IDLE_ATTACK = 1,
    DIEJUMP = 2,
    DIESLOW = 3,
    DEFEND = 4,
    Attack1 = 5,
    Attack2 = 6,
    Attack3 = 7,
    WALKBACK = 8,
    TAKEDAMAGE = 10,
    RUN = 11,
    XOAYGAY = 12,
    Attack1_Archer = 14,
    Attack2_Archer = 15,
    Attack3_Archer = 16
}

// Monster states; CreatedModel sets RandomMove, so a new monster roams.
public enum StateMonster
{
    RandomMove = 0,
    TakeDamage = 1,
    Die = 2,
    Catch = 3,
    Attack = 4,
    StateNull = 5
}

public enum CategoryAttack
{
    Light = 1,
    Medium = 2,
    Heavy = 3,
    SpecialAttack2 = 4
}

// GiftObject rolls the category 1..6.
public enum CategoryGift
{
    AddHP = 1,
    AddCriticalDmg = 2,
    AddExp = 3,
    Shield = 4,
    X2Attack = 5,
    Coin = 6
}
