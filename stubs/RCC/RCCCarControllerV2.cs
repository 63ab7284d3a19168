// Stand-in for the car-controller asset's vehicle script: vehicle physics is not rebuilt here. It holds
// only the car's speed, which the game's touch buttons read; the host or a test sets it.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour {

	public static float speed2;
}
