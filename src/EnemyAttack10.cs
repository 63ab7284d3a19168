/*
 * Shoot-once enemy logic paired with EnemyFireController10: within 20 units of the hero it fires
 * one shot and holds a shooting pose, and beyond that it goes back to walking.
 */
using UnityEngine;
using System.Collections;
public class EnemyAttack10 : MonoBehaviour {
		public GameObject hero;
		public GameObject gun;
		public GameObject pistol;
		public GameObject look;
		private Animation anim;
		/// <summary>
		/// Left at 0 when hero is unassigned, so such an enemy counts as in range.
		/// </summary>
		float distance = 0;

		public bool bulletnew;
		public bool isEnemyStopped;
		private float speed = 2;
		public AudioClip enemyfiresound;
		// Use this for initialization
		void Start () 
		{
		bulletnew = false;
			isEnemyStopped = false;
		}

	// Update is called once per frame
	void Update () 
	{
		
		if (hero) 
		{
			distance = Vector3.Distance (hero.transform.position, transform.position);
		}

		if (fireController.isReacting) 
		{
			StartCoroutine ("walkAgain");
		}

		if (distance <= 20) 
		{
			// Logs on every frame the hero is in range, not only when firing.
			print ("entered");
			if (bulletnew == false) 
			{
				bulletnew = true;

				if (transform.tag == "Enemy") 
				{
					// Tells the fire controller to shoot; it is set back to false on every frame
					// the hero is out of range.
					GetComponent<EnemyFireController10>().isBulletFired = true;
					isEnemyStopped = true;
					GetComponent<AudioSource>().clip = enemyfiresound;
					GetComponent<AudioSource>().PlayOneShot(enemyfiresound);
					transform.GetComponent<charterscript2>().enabled = false;
					pistol.transform.localPosition = new Vector3(-0.015f, -0.015f, -0.111f);
					pistol.transform.localEulerAngles = new Vector3(75.73783f, -1.504761f, 109.0735f);
					transform.GetComponent<Animation> ().CrossFade ("pistolshoot");
					gun.transform.eulerAngles = new Vector3 (0, look.transform.eulerAngles.y, 0);
				}
			}
		} 

		else 
		{
			GetComponent<EnemyFireController10>().isBulletFired = false;

			if (isEnemyStopped) 
			{
				isEnemyStopped = false;

				transform.GetComponent<charterscript2>().enabled = true;
				pistol.transform.localPosition = new Vector3(-0.086f, 0.019f, -0.037f);
				pistol.transform.localEulerAngles = new Vector3(44.96992f, 165.3597f, -111.6749f);
				transform.GetComponent<Animation> ().CrossFade ("walk2");
			}
		}
	}

		void OnDestroy()
		{
		}

	IEnumerator walkAgain()
	{
		yield return new WaitForSeconds (1);

		if(transform.GetComponent<charterscript2>().enabled)
		{
			transform.GetComponent<Animation> ().CrossFade ("walk2");
			// Only reached while charterscript2 is enabled, so the flag stays set while this enemy
			// stands shooting.
			fireController.isReacting = false;
		}
	}
}
