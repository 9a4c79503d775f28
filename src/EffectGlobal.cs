using UnityEngine;

// Scene-wide effects of GamePlay, reached through instance.
public class EffectGlobal : MonoBehaviour
{
    public static EffectGlobal instance;

    public EffectChestMove effectChestMove;

    void Awake()
    {
        instance = this;
    }
}
