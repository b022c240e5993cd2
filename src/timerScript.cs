/*
 * Counts up play time while startTiming is set and shows it on screen; setTime stops the count and
 * compares it with the saved bestTime.
 */
using UnityEngine;
using Boo.Lang.Runtime;
[System.Serializable]
public class timerScript : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (startTiming)
            myTime += Time.deltaTime;
    }

    public virtual void OnGUI()
    {
        // The time is rounded to one decimal: 12.345 becomes 123.45, rounds to 123, and shows as
        // 12.3.
        GUI.Box(new Rect(40, 10, 50, 25), "Time: " + Mathf.Round(myTime * 10) / 10, myStyle);
    }

    public virtual void setTime()
    {
        startTiming = false;
        Debug.Log("best time is: " + PlayerPrefs.GetFloat("bestTime"));
        // The stored value is replaced when this run's time is larger, and didBeatBestTime records
        // which branch was taken.
        if (PlayerPrefs.GetFloat("bestTime") < myTime)
        {
            PlayerPrefs.SetFloat("bestTime", myTime);
            PlayerPrefs.SetInt("didBeatBestTime", 1);
        }
        else
        {
            PlayerPrefs.SetInt("didBeatBestTime", 0);
        }
    }

    public float myTime = 0;
    public bool startTiming;
    public GUIStyle myStyle;
}
