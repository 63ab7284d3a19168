using UnityEngine;
using System.Collections;

/// <summary>
/// The enemy's walk: while enabled it moves its object forward. EnemyAttack turns it off to stop.
/// </summary>
public class charterscript2 : MonoBehaviour {

	public float speed = 2;

	// Update is called once per frame
	void Update () 
	{
		transform.Translate(Vector3.forward * speed * Time.deltaTime);
	}
}
