using UnityEngine;
using UnityEngine.EventSystems;

// On-screen stick: the drag from the press point over radius, at most length 1. Pressing it
// while the player stands ready starts the run; releasing it ends the run.
public class Joystick : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    public float radius = 100f;

    Vector2 pressPoint;
    Vector2 currentPoint;

    public void OnPointerDown(PointerEventData eventData)
    {
        pressPoint = eventData.position;
        currentPoint = eventData.position;

        if (Utils.statePlayer == (int)StatePlayer.IDLE_ATTACK && Utils.gameRun)
            Player.instance.SetState((int)StatePlayer.RUN);
    }

    public void OnDrag(PointerEventData eventData)
    {
        currentPoint = eventData.position;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        pressPoint = Vector2.zero;
        currentPoint = Vector2.zero;

        if (Utils.statePlayer == (int)StatePlayer.RUN)
            Player.instance.SetState((int)StatePlayer.IDLE_ATTACK);
    }

    public Vector2 getAxis()
    {
        // Both points are cleared on release, so this is zero then.
        return Vector2.ClampMagnitude((currentPoint - pressPoint) / radius, 1f);
    }
}
