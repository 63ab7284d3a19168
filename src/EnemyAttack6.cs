/*
 * Fires once at hero when it first comes within 20 units: it sets isBulletFired on
 * EnemyFireController6, plays enemyfiresound, disables charterscript2, poses the pistol and plays
 * "pistolshoot". Past 20 units it clears isBulletFired and, after a stop, undoes those steps and
 * plays "walk2".
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Distance-triggered shooter. Each EnemyAttack6 instance keeps its own state.
/// </summary>
public class EnemyAttack6 : MonoBehaviour {

	public GameObject hero;
	public GameObject gun;
	public GameObject pistol;
	public GameObject look;
	Animation anim;
	private float distance = 0;
	public bool bulletnew;
	public bool isEnemyStopped;
	public AudioClip enemyfiresound;
	float speed=  2.0f;
	// Use this for initialization
	void Start () {
		// A new instance starts with its own flags cleared.
		bulletnew = false;
		isEnemyStopped = false;
	}

	// Update is called once per frame
	void Update () {

		if (hero) {
			distance= Vector3.Distance(hero.transform.position,transform.position);
		
			}
		// fireController.isReacting is static and shared; each frame it is set starts another
		// walkAgain.
		if (fireController.isReacting) {
			StartCoroutine("walkAgain");
		
		}
		// distance starts at 0, so with no hero this holds from the first frame.
		if (distance <= 20.0f) {


			if (!bulletnew) {
				// Reset only in Start in this class, so re-entering range does not shoot again.
				bulletnew=true;
				if(transform.tag=="Enemy")
				{
					GetComponent<EnemyFireController6>().isBulletFired =true;
					isEnemyStopped=true;
					GetComponent<AudioSource>().clip = enemyfiresound;
				    
					GetComponent<AudioSource>().PlayOneShot(enemyfiresound);

					transform.GetComponent<charterscript2>().enabled=false;

					pistol.transform.localPosition = new Vector3(-0.015f,-0.015f,-0.111f);
					pistol.transform.localEulerAngles=new Vector3(75.73783f,-1.504761f,109.0735f);

					transform.GetComponent<Animation>().CrossFade("pistolshoot");
					gun.transform.eulerAngles= new Vector3(0,look.transform.eulerAngles.y,0);
					
				}
			}
		} else {
			// Written on every out-of-range frame, not only after a shot.
			GetComponent<EnemyFireController6>().isBulletFired =false;

			if(isEnemyStopped)
			{
				isEnemyStopped=false;
				transform.GetComponent<charterscript2>().enabled=true;

				pistol.transform.localPosition = new Vector3(-0.086f,0.019f,-0.037f);
				pistol.transform.localEulerAngles=new Vector3(44.96992f,165.3597f,-111.6749f);

				transform.GetComponent<Animation>().CrossFade("walk2");
			}
		}
	}

	void OnDestroy()
	{
	}
	IEnumerator walkAgain()
	{
		yield return new WaitForSeconds(1.0f);
		if(transform.GetComponent<charterscript2>().enabled)
		{
			transform.GetComponent<Animation>().CrossFade("walk2");
			fireController.isReacting=false;
		}
	}
}
