/*
 * Same shoot-once logic as the other enemy attack scripts, driving EnemyFireController1 and using
 * its own pistol offsets for the shooting and walking poses.
 */
using UnityEngine;
using System.Collections;
public class EnemyAttack1 : MonoBehaviour {
		public GameObject hero;
		public GameObject gun;
		public GameObject pistol;
		public GameObject look;
		private Animation anim;
		/// <summary>
		/// Starting at 0 makes an enemy with no hero assigned count as in range on its first frame.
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
			if (bulletnew == false) 
			{
				bulletnew = true;

				// bulletnew is set before this tag check, so an enemy with another tag never
				// fires, even if retagged later.
				if (transform.tag == "Enemy") 
				{
					GetComponent<EnemyFireController1>().isBulletFired = true;
					isEnemyStopped = true;
					GetComponent<AudioSource>().clip = enemyfiresound;
					GetComponent<AudioSource>().PlayOneShot(enemyfiresound);
					transform.GetComponent<charterscript2>().enabled = false;
					pistol.transform.localPosition = new Vector3(-0.03125f, 0.254577f,0.01637f);
					pistol.transform.localEulerAngles = new Vector3(0.874322f, 113.3708f, -83.1737f);
					transform.GetComponent<Animation> ().CrossFade ("pistolshoot");
					// Only the yaw of look is copied, so the gun stays level.
					gun.transform.eulerAngles = new Vector3 (0, look.transform.eulerAngles.y, 0);
				}
			}
		} 

		else 
		{
			// Cleared on every out-of-range frame, while the walking pose is restored only once
			// per stop.
			GetComponent<EnemyFireController1>().isBulletFired = false;

			if (isEnemyStopped) 
			{
				isEnemyStopped = false;

				transform.GetComponent<charterscript2>().enabled = true;
				pistol.transform.localPosition = new Vector3(-0.032f, 0.247f, 0.054f);
				pistol.transform.localEulerAngles = new Vector3(-19.0422f, 180, -97.90805f);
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
			// Clears the static flag shared with every script that reads
			// fireController.isReacting.
			fireController.isReacting = false;
		}
	}
}
