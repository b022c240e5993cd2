/*
 * Fades a GUITexture's alpha toward 1 while fadeUp is true, or toward 0 otherwise, at fadeSpeed
 * per second. mainMenu sets fadeUp on its fader to cover the screen before a scene loads.
 */
using UnityEngine;
public class faderScript : MonoBehaviour
{
    public GUITexture myTex;
    public float fadeSpeed;
    public bool fadeUp;
    public void Start()
    {
        myTex=(GUITexture)GetComponent(typeof(GUITexture));
    }
    public void Update()
    {
        if(!(fadeUp==true))
        {
            // Stepping stops once alpha reaches or passes the bound, so the final step can
            // overshoot it by up to one frame's change.
            if(myTex.color.a>0)
            {
            Color col=myTex.color;
            col.a-=fadeSpeed*Time.deltaTime;
            myTex.color=col;
            }
        }
        else{
            if(myTex.color.a<1)
            {
            Color col=myTex.color;
            col.a+=fadeSpeed*Time.deltaTime;
            myTex.color=col;
            }
        }
    }
}
