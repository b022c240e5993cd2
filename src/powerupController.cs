/*
 * Applies timed power-ups to the player: each frame it counts down the speed, jump and
 * invulnerability timers, scales the motor's limits from the values cached in Start, and builds
 * the status text drawn in OnGUI. The timers are set from outside, and outFader reads
 * imInvulnerable.
 */
using UnityEngine;
using Boo.Lang.Runtime;
[System.Serializable]
public class powerupController : MonoBehaviour
{
    public virtual void Start()
    {
        myInvulnerabilityScreen = GameObject.Find("techScreen");
        theCamera = (Camera)GameObject.Find("Main Camera").GetComponent(typeof(Camera));
        myMotor = (CharacterMotor)gameObject.GetComponent(typeof(CharacterMotor));
        // The baselines are cached once, so each frame rescales or restores from them and boosts
        // never compound.
        originalJump = myMotor.jumping.extraHeight;
        originalSpeed = myMotor.movement.maxForwardSpeed;
    }

    public virtual void OnGUI()
    {
        GUI.Box(new Rect(Screen.width - 400, Screen.height - 100, 400, 100), statText, statStyle);
    }

    public virtual void Update()
    {
        // The text is rebuilt from empty every frame, with rounded timers, so 4.6 seconds left
        // reads as "Speed+  5".
        statText = string.Empty;
        if (enhancesSpeedTimer > 0)
        {
            statText += "Speed+  " + Mathf.Round(enhancesSpeedTimer) + "\n";
            enhancesSpeedTimer -= Time.deltaTime;
            // The boost multiplies the cached baseline: a speed of 10 with enhanceFactor 1.5 gives
            // 15, and it drops back in the frame the timer runs out.
            myMotor.movement.maxForwardSpeed = originalSpeed * enhanceFactor;
        }
        else
        {
            myMotor.movement.maxForwardSpeed = originalSpeed;
        }
        if (enhancesJumpTimer > 0)
        {
            statText += "Jump+  " + Mathf.Round(enhancesJumpTimer) + "\n";
            enhancesJumpTimer -= Time.deltaTime;
            myMotor.jumping.extraHeight = originalJump * enhanceFactor;
        }
        else
        {
            myMotor.jumping.extraHeight = originalJump;
        }
        if (enhancesInvulnerableTimer > 0)
        {
            statText += "Invulnerable:" + Mathf.Round(enhancesInvulnerableTimer);
            enhancesInvulnerableTimer -= Time.deltaTime;
            myInvulnerabilityScreen.renderer.enabled = true;
            imInvulnerable = true;
        }
        else
        {
            imInvulnerable = false;
            myInvulnerabilityScreen.renderer.enabled = false;
        }
        // While speed is boosted, the field of view widens at 25 degrees per second until it
        // passes 120, then narrows toward 95; one frame's step can pass either limit.
        if (enhancesSpeedTimer > 0 && theCamera.fieldOfView < 120)
        {
            theCamera.fieldOfView += 25 * Time.deltaTime;
        }
        if (enhancesSpeedTimer <= 0 && theCamera.fieldOfView > 95)
        {
            theCamera.fieldOfView -= 25 * Time.deltaTime;
        }
    }

    public GameObject thePlayer;
    public CharacterMotor myMotor;
    public float originalSpeed;
    public float originalJump;
    public float timeDilator;
    public float enhancesSpeedTimer = 0;
    public float enhancesJumpTimer = 0;
    public float enhancesInvulnerableTimer = 0;
    public float enhanceFactor = 0;
    public Camera theCamera;
    public bool imInvulnerable = false;
    public GameObject myInvulnerabilityScreen;
    public string statText;
    public GUIStyle statStyle;
}
