using UnityEngine;

/// <summary>
/// Static fields keep their values across scene loads but are not saved between launches.
/// </summary>
public class Utils{

    public static int statePlayer = 0;

    public static int waveCurrent;

    public static int numMonsterKill;

    public static int numKillScore;

    public static bool gamePause;

    public static bool gameRun;

    public static bool isSpin;

    // Stances read against statePlayer, so each takes the StatePlayer number it stands for;
    // LvUp has none, so a number of its own.
    public enum State_Player
    {
        Normal = 1,
        Attack = 5,
        Run = 11,
        Skill = 12,
        LvUp = 100
    }
}
