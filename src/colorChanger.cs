/*
 * Blends one material's colour through a repeating three-stage cycle: red to blue, then yellow to
 * blue, then yellow to red with the default colours. checkMe runs first in every Update and
 * advances transState once per duration seconds, and Update then uses that state to pick which
 * pair of colours to blend. The blend position comes from global time rather than from
 * transStateCounter, so the colour can jump when the state changes. flipColor chooses material
 * slot 0 instead of slot 1.
 */
using UnityEngine;
public class colorChanger : MonoBehaviour
{
    /// <summary>
    /// Seconds per stage and half the blend period. It must be positive because every blend divides
    /// by it.
    /// </summary>
    public float duration;
    public Color color0=Color.red;
    public Color color1=Color.blue;
    public Color color2=Color.yellow;
    public bool flipColor;
    /// <summary>
    /// Only the values 1 to 3 colour the material or advance. Any other value leaves the colour
    /// alone and is never changed.
    /// </summary>
    public int transState;
    public float transStateCounter;
    public void Start()
    {
        transState=1;
    }
    public void Update()
    {
        checkMe();
        if(transState==1)
        {
            if(!(flipColor==true))
            {
            // PingPong sweeps from 0 up to duration and back, and dividing by duration gives a
            // blend factor from 0 to 1 and back. With duration 2 and Time.time 3, PingPong gives
            // 1, so t is 0.5 and the colour sits halfway between the pair.
            this.renderer.materials[1].color=Color.Lerp(color0,color1,Mathf.PingPong(Time.time,duration)/duration);
            }
            else{
            this.renderer.materials[0].color=Color.Lerp(color0,color1,Mathf.PingPong(Time.time,duration)/duration);
            }
        }
        else
        if(transState==2)
        {
            if(!(flipColor==true))
            {
            this.renderer.materials[1].color=Color.Lerp(color2,color1,Mathf.PingPong(Time.time,duration)/duration);
            }
            else{
            this.renderer.materials[0].color=Color.Lerp(color2,color1,Mathf.PingPong(Time.time,duration)/duration);
            }
        }
        if(transState==3)
        {
            if(!(flipColor==true))
            {
            this.renderer.materials[1].color=Color.Lerp(color2,color0,Mathf.PingPong(Time.time,duration)/duration);
        }
        else{
            this.renderer.materials[0].color=Color.Lerp(color2,color0,Mathf.PingPong(Time.time,duration)/duration);
            }
        }
    }
    /// <summary>
    /// Accumulates frame time and, once a full duration has passed, resets the counter and steps
    /// the state 1 to 2, 2 to 3 and 3 to 1.
    /// </summary>
    public void checkMe()
    {
        transStateCounter+=Time.deltaTime;
        if(transStateCounter>=duration)
        {
            transStateCounter=0;
            if(transState==3)
            {
            transState=1;
            }
            else
            if(transState==2)
            {
            transState=3;
            }
            else
            if(transState==1)
            {
            transState=2;
            }
        }
    }
}
