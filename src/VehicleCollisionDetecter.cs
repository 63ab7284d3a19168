using UnityEngine;
using System.Collections;

/// <summary>
/// One drivable car's lives: lifeCount and its five life icons, which the car revive video restores.
/// </summary>
public class VehicleCollisionDetecter : MonoBehaviour {

	public static VehicleCollisionDetecter instance;
	public int lifeCount;
	public GameObject[] playerLife;

	void Awake ()
	{
		instance = this;
	}
}
