/*
 * Answers each raised isBulletFired with one shot: a Missile and effect2 at bulletPos, with the
 * Missile steered toward EnemyAttack14's hero until it is destroyed 0.25 s later. ChkFalse
 * crossfades nc to gunIdle at 0.8 s and clears EnemyAttack14.bulletnew at 2.8 s. OnTriggerEnter
 * handles contact with a Player-tagged collider: it logs, removes this object, blocks the player's
 * lock and shooting, plays react1, lowers health and spawns effect.
 */
using UnityEngine;
using System.Collections;

public class EnemyFireController14: MonoBehaviour {
	public Material newMaterial;
	public bool isBulletFired;
	public GameObject bullet;
	public GameObject Missile;
	public GameObject chunks;
	public GameObject effect;

	public GameObject chunks2;
	public GameObject effect2;

	public GameObject chunks3;
	public GameObject effect3;	

	public static int enemyLifeCount=0;
	public GameObject nc;
	public Transform bulletPos;
	public static bool bulletnew;
	private bool check;
	
	void Start () {
		check = false;
		// Static and shared, so every instance's Start resets the same flag.
		bulletnew = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (isBulletFired) {
			
			bullet = Instantiate(Missile, bulletPos.position, bulletPos.rotation);
			chunks2 = Instantiate(effect2, bulletPos.transform.position, bulletPos.transform.rotation);

			if (bullet)
				Destroy(bullet,0.25f);
			
			StartCoroutine("ChkFalse");
			// Reset the same frame, so the shot is not repeated on the next frame.
			isBulletFired = false;
			}

		if (bullet) { //if bullet exists
			// The distance per frame is capped at 2 units, so speed scales with frame rate: 15
			// frames at 60 fps give up to 30 units.
			bullet.transform.position = Vector3.MoveTowards(bullet.transform.position, GetComponent<EnemyAttack14>().hero.transform.position,2);
		}
		
	}
	
	void OnTriggerEnter(Collider col)
	{
		if (col.GetComponent < Collider > ().tag == "Player")
		{
		
			print("Player is fired......!");
			
			// Destruction is delayed until the end of the frame, so the rest of this handler runs.
			Destroy(gameObject);
			//Injures a player
			
			col.GetComponentInChildren<LineRenderer>().enabled = false; //Not able to lock
			col.GetComponentInChildren<TargetDefiner>().enabled = false; //not able to shoot

			col.GetComponent<Animation>().CrossFade("react1");
			// A flat 0.02 per hit; 100 hits would total 2.0.
			TimeController.playerMinHealt -= 0.02f;
		
			chunks = Instantiate(effect, transform.position, transform.rotation);
		}
		
		
	}
	
	IEnumerator ChkFalse()
	{
		yield return new WaitForSeconds (0.8f); 
		nc.GetComponent<Animation>().CrossFade ("gunIdle");
		yield return new WaitForSeconds (2); 
		
		// Re-arms EnemyAttack14 2.8 s after the shot.
		GetComponent<EnemyAttack14>().bulletnew = false;
	}
	
}
