using UnityEngine;
using System.Collections;

public class playerControll : MonoBehaviour {

	// The chosen car, 1 to 7.
	public static int carselected;
}
