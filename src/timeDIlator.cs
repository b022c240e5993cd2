/*
 * Once the player enters, each tick sets Time.timeScale and the music pitch to a random value from
 * 0.1 to 2, counter times over, and then restores both to 1.
 */
using UnityEngine;
using Boo.Lang.Runtime;
[System.Serializable]
public class timeDIlator : MonoBehaviour
{
    public virtual void Awake()
    {
        theMusicBox = (AudioSource)GameObject.Find("musicBox").GetComponent(typeof(AudioSource));
    }

    public virtual void Update()
    {
        // This runs before the tick, so the reset comes on the frame after the last tick; a
        // counter left at zero ends the effect on the first frame, before any contact.
        if (counter == 0 && !hasEnded)
        {
            endMe();
            hasEnded = true;
            hasBegun = false;
        }
        if (hasBegun)
        {
            // Time.deltaTime is scaled, so a tick lasts one game second: at a dilation of 0.1 it
            // takes about ten real seconds.
            tickCounter += Time.deltaTime;
            if (tickCounter > 1)
            {
                float dilation = Random.Range(.1f, 2f);
                Time.timeScale = dilation;
                theMusicBox.pitch = dilation;
                Debug.Log("dilation set to:" + Time.timeScale);
                tickCounter = 0;
                counter--;
            }
        }
    }

    public virtual void OnGUI()
    {
        if (hasBegun && !hasEnded)
        {
            GUI.Box(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 40, 400, 75), "TIME DILATION", myTextStyle);
        }
    }

    public virtual void OnTriggerEnter(Collider col)
    {
        // A dilation that has ended does not start again.
        if (col.gameObject.tag == "Player" && !hasEnded)
        {
            hasBegun = true;
            Debug.Log("Time Dialator Detected Player");
        }
    }

    public virtual void endMe()
    {
        Time.timeScale = 1;
        theMusicBox.pitch = 1;
    }

    public int counter;
    public float tickCounter = 0;
    public bool hasBegun = false;
    public bool hasEnded = false;
    public GUIStyle myTextStyle;
    public AudioSource theMusicBox;
}
