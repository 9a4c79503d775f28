/*
 * Feeds joystick input to the player every frame while a player exists and the game is running.
 * The vertical axis sets run speed and forward movement only in the Run state. The horizontal axis
 * turns the player in every state except Attack, Skill and LvUp, which ignore input entirely.
 */
using UnityEngine;
using UnityEngine.UI;

namespace EVTETOR
{
    public class PanelJoyStick : MonoBehaviour
    {

        public Joystick joyStick;

        /// <summary>
        /// Only z is ever written, so x and y stay zero.
        /// </summary>
        Vector3 vecMove = Vector3.zero;
        Vector3 vecRotate = Vector3.zero;


        // Start is called before the first frame update
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
            if (Player.instance != null && Utils.gameRun)
            {
                if(Utils.statePlayer == (int)Utils.State_Player.Attack 
                    || Utils.statePlayer == (int)Utils.State_Player.Skill 
                    || Utils.statePlayer == (int)Utils.State_Player.LvUp)
                {
                    return;
                }

                if (Utils.statePlayer == (int)Utils.State_Player.Run)
                {
                    Player.instance.SetSpeedRun(joyStick.getAxis().y);
                    vecMove.z = joyStick.getAxis().y;
                    Player.instance.Move(vecMove);
                }

                vecRotate.y = joyStick.getAxis().x;
                Player.instance.Rotate(vecRotate);

            }

        }

    }
}
