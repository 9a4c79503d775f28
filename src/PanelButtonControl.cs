using UnityEngine;

public class PanelButtonControl : MonoBehaviour
{
    public Player player;

    public void ButtonAttack()
    {
        // Defending or a stopped game ignores input.
        if (Utils.statePlayer == (int)StatePlayer.DEFEND || !Utils.gameRun)
        {
            return;
        }
        // Outside the melee attack states with no queued hits, start the combo; otherwise
        // further presses queue hits up to a stack of 3.
        if ((Utils.statePlayer != (int)StatePlayer.Attack1 && Utils.statePlayer != (int)StatePlayer.Attack2 && Utils.statePlayer != (int)StatePlayer.Attack3) && player.stackAttack == 0)
        {
            player.SetState((int)StatePlayer.Attack1);
            player.stackAttack = 1;
        }
        else
        {

            if (Utils.statePlayer == (int)StatePlayer.Attack1 && player.stackAttack == 1)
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
        if (Utils.statePlayer == (int)StatePlayer.DEFEND || !Utils.gameRun)
        {
            return;
        }
        // Same queued-combo scheme as melee, using the archer attack states and a separate stack.
        if ((Utils.statePlayer != (int)StatePlayer.Attack1_Archer && Utils.statePlayer != (int)StatePlayer.Attack2_Archer && Utils.statePlayer != (int)StatePlayer.Attack3_Archer) && player.stackAttackArcher == 0)
        {
            player.SetState((int)StatePlayer.Attack1_Archer);
            player.stackAttackArcher = 1;
        }
        else
        {

            if (Utils.statePlayer == (int)StatePlayer.Attack1_Archer && player.stackAttackArcher == 1)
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
