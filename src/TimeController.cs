using UnityEngine;
using System.Collections;

/// <summary>
/// On the main camera, disabled until GameDialogs.Btn_Play enables it. Holds the level's state:
/// whether the hero drives, whether the game is paused, and the hero's health (1 = full).
/// </summary>
public class TimeController : MonoBehaviour {

	public static bool isCar;
	public static bool isGamePaused;
	public static float playerMinHealt = 1;
	public static TimeController instance;
	public GameObject DeathHealtVideo;

	void Awake ()
	{
		instance = this;
	}

	// Runs when Btn_Play enables this script. These statics outlive scene loads, so the level
	// begins afresh here.
	void Start () 
	{
		isCar = false;
		isGamePaused = false;
		playerMinHealt = 1;
	}
}
