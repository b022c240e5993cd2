/*
 * Kills the player on contact: unless the player is invulnerable, a touch fades the screen, plays
 * a sound, stops the timer and returns to the menu after three seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
[System.Serializable]
public class outFader : MonoBehaviour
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
        if (col.gameObject.tag == "Player")
        {
            // The player must carry a powerupController, whose imInvulnerable flag protects the
            // player here.
            if (!((powerupController)col.gameObject.GetComponent(typeof(powerupController))).imInvulnerable)
            {
                if (!wasHit)
                {
                    ((faderScript)theFadeGUI.GetComponent(typeof(faderScript))).fadeUp = true;
                    StartCoroutine_Auto(reloadLevel());
                    AudioSource.PlayClipAtPoint(deadSound, transform.position, 1);
                    ((timerScript)GameObject.Find("timer").GetComponent(typeof(timerScript))).setTime();
                    wasHit = true;
                }
            }
            else
            {
                // ignoredInvulnerable lets this object kill through invulnerability; wasHit limits
                // it to one hit in either branch.
                if (ignoredInvulnerable && !wasHit)
                {
                    ((faderScript)theFadeGUI.GetComponent(typeof(faderScript))).fadeUp = true;
                    StartCoroutine_Auto(reloadLevel());
                    AudioSource.PlayClipAtPoint(deadSound, transform.position, 1);
                    ((timerScript)GameObject.Find("timer").GetComponent(typeof(timerScript))).setTime();
                    wasHit = true;
                }
            }
        }
    }

    public virtual IEnumerator reloadLevel()
    {
        // WaitForSeconds follows Time.timeScale, so the delay stretches or shrinks under a time
        // dilation; the scale is reset to 1 before the menu loads.
        yield return new WaitForSeconds(3);
        Time.timeScale = 1;
        Application.LoadLevel("menu");
    }

    public bool wasHit = false;
    public GameObject theFadeGUI;
    public AudioClip deadSound;
    public bool ignoredInvulnerable = false;
}
