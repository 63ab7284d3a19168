/*
 * Switches an enemy between walking and shooting by its distance to hero. Within 20 units it fires
 * once through EnemyFireController8, disables charterscript2, moves the pistol into a shooting
 * pose and plays pistolshoot. Beyond 20 units it restores the carry pose and walk2. bulletnew
 * allows one shot per approach, and nothing in this class clears it after a shot, so another
 * component has to re-arm it.
 */
using UnityEngine;
using System.Collections;
public class EnemyAttack8 : MonoBehaviour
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
	/// Starts at 0, so if hero is never set the enemy counts as in range from the first frame.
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
			// This is started on each frame the shared flag stays set, and every run waits a
			// second before it acts.
			StartCoroutine("walkAgain");
		}

		// If hero is unset, this instance keeps its last distance.
		if (distance <= 20)
		{
			print("entered");
			if (bulletnew == false)
			{
				// This is set before the tag test, so an object not tagged Enemy also stops trying
				// to fire.
				bulletnew = true;
				if (transform.tag == "Enemy")
				{
					GetComponent<EnemyFireController8>().isBulletFired = true;  //now attack
					isEnemyStopped = true;  //stopping enemy
					GetComponent<AudioSource> ().clip = enemyfiresound;
					GetComponent<AudioSource> ().PlayOneShot (enemyfiresound);
					transform.GetComponent<charterscript2>().enabled=false;
					pistol.transform.localPosition = new Vector3 (-0.015f, -0.015f, -0.111f);
					pistol.transform.localEulerAngles = new Vector3 (75.73783f, -1.504761f, 109.0735f);
					
					transform.GetComponent<Animation>().CrossFade ("pistolshoot");
					// Only look's yaw is copied, so gun stays level whatever pitch look has.
					gun.transform.eulerAngles = new Vector3 (0, look.transform.eulerAngles.y, 0);
				}
			}
		}
		else
		{
			// This is cleared on every frame out of range, so a shot that has not been taken yet
			// is dropped once the enemy is farther than 20 units.
			GetComponent<EnemyFireController8>().isBulletFired = false;
			
			if (isEnemyStopped )
			{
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
		// Only resumes walking if the out-of-range branch has already re-enabled charterscript2;
		// otherwise the flag stays set for the next attempt.
		if(transform.GetComponent<charterscript2>().enabled)
		{
			transform.GetComponent<Animation>().CrossFade ("walk2");
			fireController.isReacting=false;
		}
		
	}
	
}
