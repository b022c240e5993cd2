/*
 * Sits on the player and ends a crystal level once five crystals are collected, stopping the timer
 * and loading the next level after three seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
[System.Serializable]
public class crystalController : MonoBehaviour
{
    public virtual void Start()
    {
        theFadeGUI = GameObject.Find("fader");
    }

    public virtual void Update()
    {
        // Without wasHit, Update would start the coroutine again every frame while the count stays
        // at five or more.
        if (crystalCount >= 5 && !wasHit)
        {
            wasHit = true;
            ((timerScript)GameObject.Find("timer").GetComponent(typeof(timerScript))).setTime();
            StartCoroutine_Auto(reloadLevel());
        }
    }

    public virtual IEnumerator reloadLevel()
    {
        PlayerPrefs.SetInt("currentLevel", PlayerPrefs.GetInt("currentLevel") + 1);
        yield return new WaitForSeconds(3);
        // The level has already been raised, so 26 means level 25 was just cleared and the
        // last-level scene loads instead.
        if (PlayerPrefs.GetInt("currentLevel") != 26)
        {
            Application.LoadLevel("main");
        }
        else
        {
            Application.LoadLevel("lastLevel");
        }
    }

    public bool wasHit = false;
    public GameObject theFadeGUI;
    public AudioClip deadSound;
    public int crystalCount = 0;
}
