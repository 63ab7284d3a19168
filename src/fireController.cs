using UnityEngine;
using System.Collections;

/// <summary>
/// The car's gun. GameDialogs.carFire raises isBulletFired; the next Update fires one shot from
/// bulletPos, as EnemyFireController does, and the shot flies straight ahead. The shot carries
/// this script too: hitting an enemy makes it react, hitting a citizen fails the level.
/// </summary>
public class fireController : MonoBehaviour {
	public static bool isBulletFired;
	public static bool isReacting;
	public GameObject bullet;
	public GameObject Missile;
	public GameObject chunks2;
	public GameObject effect2;
	public Transform bulletPos;

	// Update is called once per frame
	void Update () {
		if (isBulletFired) {

			chunks2 = Instantiate(effect2, bulletPos.position, bulletPos.rotation);
			bullet = Instantiate(Missile, bulletPos.position, bulletPos.rotation);

			if (bullet)
				Destroy(bullet,0.5f);

			isBulletFired = false;
		}

		if (bullet) { //if bullet exists
			bullet.transform.Translate(Vector3.forward * 2);
		}
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.tag == "Enemy")
		{
			// Removes the shot itself; EnemyAttack's walkAgain clears isReacting.
			Destroy(gameObject);
			col.GetComponent<Animation>().CrossFade("react");
			isReacting = true;
		}

		if (col.GetComponent<Citizen>())
		{
			Citizen.isCitizenAlive = true;
		}
	}
}
