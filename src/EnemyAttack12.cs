/*
 * Fires once at hero when it first comes within 20 units: it sets isBulletFired on
 * EnemyFireController12, plays enemyfiresound, disables charterscript2, poses the pistol and plays
 * "pistolshoot". Past 20 units it clears isBulletFired and, after a stop, re-enables
 * charterscript2, restores the pistol and plays "walk2". walkAgain clears the static
 * fireController.isReacting flag, which every instance shares.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Distance-triggered shooter for one enemy. Each EnemyAttack12 in the scene keeps its own
/// distance, bulletnew and isEnemyStopped.
/// </summary>
public class EnemyAttack12 : MonoBehaviour {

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
		// A new instance starts with its own state cleared.
		bulletnew = false;
		isEnemyStopped = false;
	}

	// Update is called once per frame
	void Update () {

		// With no hero, this instance keeps its last distance.
		if (hero) {
			distance= Vector3.Distance(hero.transform.position,transform.position);
		
			}
		if (fireController.isReacting) {
			StartCoroutine("walkAgain");
		
		}
		// distance starts at 0, so if hero is never assigned this branch runs from the first
		// frame.
		if (distance <= 20.0f) {
			print ("entered");


			if (!bulletnew) {
				// Set before the tag check and cleared only in Start in this class, so the first
				// in-range frame spends the single shot whatever the tag, and later re-entries do
				// not fire.
				bulletnew=true;
				if(transform.tag=="Enemy")
				{
					GetComponent<EnemyFireController12>().isBulletFired =true;
					isEnemyStopped=true;
					GetComponent<AudioSource>().clip = enemyfiresound;
				    
					GetComponent<AudioSource>().PlayOneShot(enemyfiresound);

					transform.GetComponent<charterscript2>().enabled=false;
					// Build indexes 7, 9, 11 and 15 take another pistol pose; the restore below
					// checks the same four.
					if(Application.loadedLevel==7||Application.loadedLevel==9||Application.loadedLevel==11||Application.loadedLevel==15)
					{
						pistol.transform.localPosition = new Vector3( -0.03125f,  0.254577f,  0.01637f);
						pistol.transform.localEulerAngles = new Vector3(0.8743222f,  113.3708f,  -83.1737f);
					}
					else
					{
						pistol.transform.localPosition = new Vector3(-0.015f,-0.015f,-0.111f);
						pistol.transform.localEulerAngles=new Vector3(75.73783f,-1.504761f,109.0735f);

					}


					transform.GetComponent<Animation>().CrossFade("pistolshoot");
					gun.transform.eulerAngles= new Vector3(0,look.transform.eulerAngles.y,0);
					
				}
			}
		} else {
			GetComponent<EnemyFireController12>().isBulletFired =false;

			// Limits the restore to once per stop rather than every out-of-range frame.
			if(isEnemyStopped)
			{
				isEnemyStopped=false;
				transform.GetComponent<charterscript2>().enabled=true;
				if(Application.loadedLevel==7||Application.loadedLevel==9||Application.loadedLevel==11||Application.loadedLevel==15)
				{
					pistol.transform.localPosition = new Vector3(-0.032f,0.247f,0.054f);
					pistol.transform.localEulerAngles = new Vector3(-19.0422f,180,-97.90805f);
				}
				else
				{
					pistol.transform.localPosition = new Vector3(-0.086f,0.019f,-0.037f);
					pistol.transform.localEulerAngles=new Vector3(44.96992f,165.3597f,-111.6749f);
					
				}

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
		// If charterscript2 is still disabled, nothing happens and isReacting stays set, so Update
		// starts yet another coroutine next frame.
		if(transform.GetComponent<charterscript2>().enabled)
		{
			transform.GetComponent<Animation>().CrossFade("walk2");
			fireController.isReacting=false;
		}
	}
}
