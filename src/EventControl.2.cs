using UnityEngine;
public static class EventControl //Su dung delegate.
{
    public delegate void _StartGame();
    /// <summary>
    /// StartGame is null with no subscribers, and invoking it then throws NullReferenceException.
    /// </summary>
    public static _StartGame StartGame;
}
