/*
 * Plays a timed, scripted shootout once when the object starts. A coroutine makes two figures fire
 * in step for about three seconds, then switches on two children of a third figure and returns the
 * shooters to an idle animation. Each shot spawns a copy of an effect prefab at a spawn-point
 * transform and crossfades the shooter's Animation component to "pistolshoot". All references are
 * assigned in the Inspector and used only by the coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class lvl15video : MonoBehaviour
{
    /// <summary>
    /// fake1 and fake2 are the shooters, while fake3 only has children switched on at the end.
    /// </summary>
    public GameObject fake1;
    public GameObject fake2;
    public GameObject fake3;
    /// <summary>
    /// chunks2 and chunks22 keep only the most recently spawned copy, because every shot overwrites
    /// them.
    /// </summary>
    public GameObject chunks2;
    /// <summary>
    /// The pairs effect2/bulletPos and effect22/bulletPos2 give the prefab and spawn pose for fake1
    /// and fake2 respectively.
    /// </summary>
    public GameObject effect2;
    public GameObject bulletPos;
    public GameObject chunks22;
    public GameObject effect22;
    public GameObject bulletPos2;

    // Start is called before the first frame update
    void Start()
    {
        // The coroutine is started by name, so renaming Video15 without changing this string stops
        // the sequence from running.
        StartCoroutine("Video15");
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    IEnumerator Video15()
    {
        // Delays the first volley by at least 0.01 s, so it lands on a later frame rather than
        // inside Start.
        yield return new WaitForSeconds(0.01f);
        chunks2 = Instantiate(effect2, bulletPos.transform.position, bulletPos.transform.rotation);
        // Child order matters here. Index 5 on fake1 and index 13 on fake2 stay on for the whole
        // shooting phase and are switched off at the end, so reordering either hierarchy toggles
        // different objects.
        fake1.transform.GetChild(5).gameObject.SetActive(true);
        fake1.GetComponent<Animation>().CrossFade("pistolshoot");

        chunks22 = Instantiate(effect22, bulletPos2.transform.position, bulletPos2.transform.rotation);
        fake2.transform.GetChild(13).gameObject.SetActive(true);
        fake2.GetComponent<Animation>().CrossFade("pistolshoot");

        // The volleys land at about 0.01, 0.51, 1.01, 1.51, 2.01 and 2.51 s, with 1, 2, 2, 1, 2
        // and 1 shots per shooter, for nine each in total.
        yield return new WaitForSeconds(0.5f);

        chunks2 = Instantiate(effect2, bulletPos.transform.position, bulletPos.transform.rotation);
        fake1.GetComponent<Animation>().CrossFade("pistolshoot");

        chunks22 = Instantiate(effect22, bulletPos2.transform.position, bulletPos2.transform.rotation);
        fake2.GetComponent<Animation>().CrossFade("pistolshoot");

        // A second spawn for each shooter in the same frame adds another effect copy at the
        // identical pose.
        chunks2 = Instantiate(effect2, bulletPos.transform.position, bulletPos.transform.rotation);
        fake1.GetComponent<Animation>().CrossFade("pistolshoot");

        chunks22 = Instantiate(effect22, bulletPos2.transform.position, bulletPos2.transform.rotation);
        fake2.GetComponent<Animation>().CrossFade("pistolshoot");

        yield return new WaitForSeconds(0.5f);

        chunks2 = Instantiate(effect2, bulletPos.transform.position, bulletPos.transform.rotation);
        fake1.GetComponent<Animation>().CrossFade("pistolshoot");

        chunks22 = Instantiate(effect22, bulletPos2.transform.position, bulletPos2.transform.rotation);
        fake2.GetComponent<Animation>().CrossFade("pistolshoot");

        chunks2 = Instantiate(effect2, bulletPos.transform.position, bulletPos.transform.rotation);
        fake1.GetComponent<Animation>().CrossFade("pistolshoot");

        chunks22 = Instantiate(effect22, bulletPos2.transform.position, bulletPos2.transform.rotation);
        fake2.GetComponent<Animation>().CrossFade("pistolshoot");

        yield return new WaitForSeconds(0.5f);

        chunks2 = Instantiate(effect2, bulletPos.transform.position, bulletPos.transform.rotation);
        fake1.GetComponent<Animation>().CrossFade("pistolshoot");

        chunks22 = Instantiate(effect22, bulletPos2.transform.position, bulletPos2.transform.rotation);
        fake2.GetComponent<Animation>().CrossFade("pistolshoot");

        yield return new WaitForSeconds(0.5f);

        chunks2 = Instantiate(effect2, bulletPos.transform.position, bulletPos.transform.rotation);
        fake1.GetComponent<Animation>().CrossFade("pistolshoot");

        chunks22 = Instantiate(effect22, bulletPos2.transform.position, bulletPos2.transform.rotation);
        fake2.GetComponent<Animation>().CrossFade("pistolshoot");

        chunks2 = Instantiate(effect2, bulletPos.transform.position, bulletPos.transform.rotation);
        fake1.GetComponent<Animation>().CrossFade("pistolshoot");

        chunks22 = Instantiate(effect22, bulletPos2.transform.position, bulletPos2.transform.rotation);
        fake2.GetComponent<Animation>().CrossFade("pistolshoot");

        yield return new WaitForSeconds(0.5f);

        chunks2 = Instantiate(effect2, bulletPos.transform.position, bulletPos.transform.rotation);
        fake1.GetComponent<Animation>().CrossFade("pistolshoot");

        chunks22 = Instantiate(effect22, bulletPos2.transform.position, bulletPos2.transform.rotation);
        fake2.GetComponent<Animation>().CrossFade("pistolshoot");

        // The final 0.5 s pause ends the shooting phase about 3.01 s in. After it, children 6 and
        // 1 of fake3 turn on before both shooters fade to "idle1".
        yield return new WaitForSeconds(0.5f);
        fake3.transform.GetChild(6).gameObject.SetActive(true);
        fake3.transform.GetChild(1).gameObject.SetActive(true);
        fake1.transform.GetChild(5).gameObject.SetActive(false);
        fake2.transform.GetChild(13).gameObject.SetActive(false);
        fake2.GetComponent<Animation>().CrossFade("idle1");
        fake1.GetComponent<Animation>().CrossFade("idle1");
    }
}
