/*
 * Ends a level when the player touches it: it starts the screen fade, plays a sound, stops the
 * timer and reloads the main scene one level higher.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
[System.Serializable]
public class beacon : MonoBehaviour
{
    public virtual void Start()
    {
        theFadeGUI = GameObject.Find("fader");
    }

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(Collider col)
    {
        // wasHit keeps a second contact from advancing the level twice.
        if (col.gameObject.tag == "Player" && !wasHit)
        {
            ((faderScript)theFadeGUI.GetComponent(typeof(faderScript))).fadeUp = true;
            StartCoroutine_Auto(reloadLevel());
            AudioSource.PlayClipAtPoint(deadSound, transform.position, 1);
            ((timerScript)GameObject.Find("timer").GetComponent(typeof(timerScript))).setTime();
            wasHit = true;
        }
    }

    public virtual IEnumerator reloadLevel()
    {
        // The level counter is raised before the three second wait, so it is already saved when
        // main loads.
        PlayerPrefs.SetInt("currentLevel", PlayerPrefs.GetInt("currentLevel") + 1);
        yield return new WaitForSeconds(3);
        Application.LoadLevel("main");
    }

    public bool wasHit = false;
    public GameObject theFadeGUI;
    public AudioClip deadSound;
}
