/*
 * Watches a static flag that other code may set; once seen, it clears it, shows a message, and two
 * seconds later opens the failure dialog and sets time scale to zero.
 */
using UnityEngine;
using System.Collections;

public class Citizen : MonoBehaviour {

	public static bool isCitizenAlive;
	public TextMesh levelFailComment;

	// Use this for initialization
	void Start () 
	{
		isCitizenAlive = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (isCitizenAlive) 
		{
			isCitizenAlive = false;
			levelFailComment.text = "不要伤害平民!";
			StartCoroutine("lvlfailed");
		}
	}

	IEnumerator lvlfailed()
	{
		yield return new WaitForSeconds (2);
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs> ().Dia_Failed();
		Time.timeScale = 0;
	}

}
