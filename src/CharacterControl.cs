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
