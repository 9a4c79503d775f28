/*
 * Static delegates form a global event hub: listeners add handlers with += on enable, and raisers
 * call them directly.
 */
using UnityEngine;

public class EventControl : MonoBehaviour
{

	public delegate void _StartGame();
	public static _StartGame StartGame;

	public delegate void _StartWave();
	public static _StartWave StartWave;

	public delegate void _EndWave();
	public static _EndWave EndWave;

	public delegate void _LoseGame();
	public static _LoseGame LoseGame;

}
