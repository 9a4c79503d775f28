/*
 * Subscribes to StartWave on Start, and on each wave start activates every tower in the list. It
 * unsubscribes when disabled.
 */
using UnityEngine;

public class TowerControl : MonoBehaviour
{

    public TowerObject[] lstTowerObject;

    // Use this for initialization
    void Start()
    {
        EventControl.StartWave += ListenerStartWave;
    }

    void ListenerStartWave()
    {
        for (int i = 0; i < lstTowerObject.Length; i++)
        {
            lstTowerObject[i].ActionTower();
        }
    }

    void OnDisable()
    {
        EventControl.StartWave -= ListenerStartWave;
    }
}
