/*
 * Holds one static int, soundoff, readable from any script without an instance.
 */
using UnityEngine;
using System.Collections;

public class GameUI : MonoBehaviour {

	public static int soundoff;
}
