using UnityEngine;

public class PanelButtonControl : MonoBehaviour
{
    public Player player;

    public void ButtonAttack()
    {
        // State 4 or a stopped game ignores input.
        if (Utils.statePlayer == 4 || !Utils.gameRun)
        {
            return;
        }
        // Outside the melee attack states 5 to 7 with no queued hits, start the combo; otherwise
        // further presses queue hits up to a stack of 3.
        if ((Utils.statePlayer != 5 && Utils.statePlayer != 6 && Utils.statePlayer != 7) && player.stackAttack == 0)
        {
            player.SetState(5);
            player.stackAttack = 1;
        }
        else
        {

            if (Utils.statePlayer == 5 && player.stackAttack == 1)
            {
                player.stackAttack = 2;
            }
            else
            {
                if (player.stackAttack == 2)
                {
                    player.stackAttack = 3;
                }
            }

        }
    }

    public void ButtonAttackArcher()
    {
        if (Utils.statePlayer == 4 || !Utils.gameRun)
        {
            return;
        }
        // Same queued-combo scheme as melee, using archer states 14 to 16 and a separate stack.
        if ((Utils.statePlayer != 14 && Utils.statePlayer != 15 && Utils.statePlayer != 16) && player.stackAttackArcher == 0)
        {
            player.SetState(14);
            player.stackAttackArcher = 1;
        }
        else
        {

            if (Utils.statePlayer == 14 && player.stackAttackArcher == 1)
            {
                player.stackAttackArcher = 2;
            }
            else
            {
                if (player.stackAttackArcher == 2)
                {
                    player.stackAttackArcher = 3;
                }
            }

        }
    }
}
