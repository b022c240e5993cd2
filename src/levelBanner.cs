/*
 * Shows an intro banner whose text depends on the saved currentLevel, holds it for three seconds,
 * then fades it out and destroys the object.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;
using System.Collections.Generic;
[System.Serializable]
public class levelBanner : MonoBehaviour
{
    public virtual void Start()
    {
        myText = (GUIText)gameObject.GetComponent(typeof(GUIText));
        waitToFade = 3;
        // Levels 5, 10, 15, 20, 25 and 30 are crystal levels, the same set levelGenMain uses;
        // every other level asks for the beacon.
        if (PlayerPrefs.GetInt("currentLevel") != 5 && PlayerPrefs.GetInt("currentLevel") != 10 && PlayerPrefs.GetInt("currentLevel") != 15 && PlayerPrefs.GetInt("currentLevel") != 20 && PlayerPrefs.GetInt("currentLevel") != 25 && PlayerPrefs.GetInt("currentLevel") != 30)
        {
            myText.text = "Find the beacon  \n \n Current Level: " + PlayerPrefs.GetInt("currentLevel");
        }
        else
        {
            // Among the crystal levels, only 25 gets the final round text.
            if (PlayerPrefs.GetInt("currentLevel") != 25)
            {
                myText.text = " Special: Break 5 Nexus Crystals  \n \n Current Level: " + PlayerPrefs.GetInt("currentLevel");
            }
            else
            {
                myText.text = " Final Round: Break 5 Nexus Crystals  \n FINAL LEVEL: Difficulty Max \n Current Level: " + PlayerPrefs.GetInt("currentLevel");
            }
        }
    }

    public virtual void Update()
    {
        if (waitToFade > 0)
        {
            waitToFade -= Time.deltaTime;
        }
        else
        {
            if (!isFading)
            {
                // isFading is set in the same step that starts the coroutine, so the destroy is
                // scheduled only once.
                StartCoroutine_Auto(delayDestroy());
                isFading = true;
            }
        }
        if (isFading)
        {
            // At 0.5 alpha per second a fully opaque text is gone after two seconds, before
            // delayDestroy removes the object three seconds after fading starts.
            if (myText.color.a > 0)
            {
                Color c = myText.color;
                c.a -= .5f * Time.deltaTime;
                myText.color = c;
            }
        }
    }

    public virtual IEnumerator delayDestroy()
    {
        yield return new WaitForSeconds(3);
        Object.Destroy(gameObject);
    }

    public GUIText myText;
    public float waitToFade = 0;
    public bool isFading = false;
}
