/*
 * Runs the closing screen: the text fades in, and once three seconds pass a Jump press fades the
 * text and screen out and loads the menu two seconds later.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class lastLevelBehavior : MonoBehaviour
{
    public virtual void Start()
    {
        countToAction = 3;
        myText = (GUIText)GetComponent(typeof(GUIText));
        Color c = myText.color;
        c.a = 0;
        myText.color = c;
    }

    public virtual void Update()
    {
        if (!textIsFading && myText.color.a < 1)
        {
            Color c = myText.color;
            // At 0.7 alpha per second the text goes from clear to fully opaque in about 1.4
            // seconds.
            c.a += .7f * Time.deltaTime;
            myText.color = c;
        }
        if (textIsFading && myText.color.a > 0)
        {
            Color c = myText.color;
            c.a -= .7f * Time.deltaTime;
            myText.color = c;
        }
        if (countToAction > 0)
        {
            countToAction -= Time.deltaTime;
        }
        else
        {
            // transBegan stops a held Jump from starting the transition again; theFader must be
            // assigned in the inspector.
            if (!transBegan && Input.GetAxis("Jump") != 0)
            {
                StartCoroutine_Auto(theTransition());
                transBegan = true;
                textIsFading = true;
                theFader.fadeUp = true;
            }
        }
    }

    public virtual IEnumerator theTransition()
    {
        yield return new WaitForSeconds(2);
        Application.LoadLevel("menu");
    }

    public float countToAction;
    public bool transBegan = false;
    public faderScript theFader;
    public GUIText myText;
    public bool textIsFading = false;
}
