/*
 * Implements a pickup that, when the player enters its trigger, writes its duration into one or
 * more timers on the player's powerupController and then removes itself. At start it raises itself
 * by a random height and finds the player by tag. The player must have a powerupController for any
 * enabled effect to apply.
 */
using System;

using UnityEngine;
public class ringPowerup : MonoBehaviour
{
    public GameObject thePlayer;
    public CharacterMotor myMotor;
    public float originalSpeed;
    public float originalJump;
    public bool iAmActivated;
    public bool enhancesSpeed;
    public bool enhancesJump;
    public bool enhancesInvulnerable;
    public AudioClip collectedSound;
    public int duration;
    public void Start()
    {
        Vector3 pos=transform.position;
        // The integer overload gives whole-unit heights from 0 to 14, which scatters rings placed
        // at the same height.
        pos.y+=UnityEngine.Random.Range(0,15);
        transform.position=pos;
        thePlayer=GameObject.FindGameObjectWithTag("Player");
    }
    public void Update()
    {
    }
    public void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag=="Player")
        {
            // iAmActivated stops a second trigger contact in the same frame from applying the
            // effect twice before destruction takes effect.
            if(!iAmActivated)
            {
                setMeOff();
                // These lines still run after setMeOff calls Destroy, because Unity defers
                // destruction until the end of the frame.
                iAmActivated=true;
                // Playing at a point keeps the sound going after this object is gone.
                AudioSource.PlayClipAtPoint(collectedSound,this.transform.position,0.7f);
            }
        }
    }
    /// <summary>
    /// Each enabled flag is checked on its own, so one ring can start several timers at once. Each
    /// timer is overwritten with duration rather than extended.
    /// </summary>
    public void setMeOff()
    {
        if(enhancesSpeed)
        {
        ((powerupController)thePlayer.GetComponent(typeof(powerupController))).enhancesSpeedTimer=duration;
        }
        if(enhancesJump)
        {
        ((powerupController)thePlayer.GetComponent(typeof(powerupController))).enhancesJumpTimer=duration;
        }
        if(enhancesInvulnerable)
        {
        ((powerupController)thePlayer.GetComponent(typeof(powerupController))).enhancesInvulnerableTimer=duration;
        }
        Destroy(this.gameObject);
    }
}
