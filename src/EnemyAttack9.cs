/*
 * Each frame, measures the distance from this enemy to hero. At 20 units or closer it raises
 * EnemyFireController9.isBulletFired once, plays the fire sound, disables charterscript2, poses
 * the pistol for shooting and aims gun along look's yaw. Farther out it clears the fire request
 * and, if the enemy had stopped, restores walking. bulletnew keeps this to one shot per approach,
 * and this class never resets it after firing.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// Same logic as EnemyAttack8, but it drives EnemyFireController9.
/// </summary>
public class EnemyAttack9 : MonoBehaviour
{

	public GameObject hero;
	public GameObject gun;
	public GameObject pistol;
	public GameObject look;
	
	
	private Animation anim;
	public bool bulletnew;
	private float speed = 2.0f;
	public bool isEnemyStopped;
	public AudioClip enemyfiresound;

	/// <summary>
	/// Starts at 0, so when hero is missing the check below treats the enemy as in range.
	/// </summary>
	float distance = 0;
	
	void Start ()
	{
		
		bulletnew = false;
		isEnemyStopped = false;
		}
	
	// Update is called once per frame
	void Update ()
	{
		if(hero)
		{
		   distance = Vector3.Distance(hero.transform.position, transform.position);
		}
		
		
		
		if(fireController.isReacting)
		{
			// Started again on every frame while the shared flag is set, so several delayed runs
			// can overlap.
			StartCoroutine("walkAgain");
		}

		// If hero is unset, this instance keeps its last distance.
		if (distance <= 20)
		{
			print("entered");
			if (bulletnew == false)
			{
				// Set ahead of the tag check, so an untagged object also sets it and never fires.
				bulletnew = true;
				if (transform.tag == "Enemy")
				{
					GetComponent<EnemyFireController9>().isBulletFired = true;  //now attack
					isEnemyStopped = true;  //stopping enemy
					GetComponent<AudioSource> ().clip = enemyfiresound;
					GetComponent<AudioSource> ().PlayOneShot (enemyfiresound);
					transform.GetComponent<charterscript2>().enabled=false;
					pistol.transform.localPosition = new Vector3 (-0.015f, -0.015f, -0.111f);
					pistol.transform.localEulerAngles = new Vector3 (75.73783f, -1.504761f, 109.0735f);
					
					transform.GetComponent<Animation>().CrossFade ("pistolshoot");
					// Uses only the y angle, keeping gun upright.
					gun.transform.eulerAngles = new Vector3 (0, look.transform.eulerAngles.y, 0);
				}
			}
		}
		else
		{
			// Written every frame beyond 20 units, so a request that has not been taken yet is
			// dropped.
			GetComponent<EnemyFireController9>().isBulletFired = false;
			
			if (isEnemyStopped )
			{
			// The pose reset only runs once per stop because this flag is cleared first.
			isEnemyStopped = false;
			transform.GetComponent<charterscript2>().enabled=true;
			pistol.transform.localPosition = new Vector3 (-0.086f, 0.019f, -0.037f);
			pistol.transform.localEulerAngles = new Vector3 (44.96992f, 165.3597f, -111.6749f);
			transform.GetComponent<Animation>().CrossFade ("walk2");
			}
		}
	}
	
	//when enemy dies
	void OnDestroy()
	{
		
	}
	
	IEnumerator walkAgain()
	{
		
		yield return new WaitForSeconds(1.0f);
			
		// Waits one second, then resumes walk2 only if charterscript2 is enabled again.
		if(transform.GetComponent<charterscript2>().enabled)
		{
			transform.GetComponent<Animation>().CrossFade ("walk2");
			fireController.isReacting=false;
		}
		
	}
	
}
