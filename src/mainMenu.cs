/*
 * Draws the main menu with IMGUI and starts a scene from it. A start button runs a coroutine that
 * sets the fader fading up, hides the menu, waits three seconds and then loads the scene. hasBegun
 * makes only the first such click count. Extra mode buttons appear as the saved currentLevel
 * passes set thresholds, and Reset sets that progress back to zero.
 */
using System;

using UnityEngine;
public class mainMenu : MonoBehaviour
{
    public GUIStyle buttonStyle;
    public GUIStyle textStyle;
    /// <summary>
    /// The menu is drawn only while this is at or below 0. With its default of 0 the menu shows at
    /// once, and setting it to 10 hides the menu while a scene loads.
    /// </summary>
    public float startGUICounter;
    public faderScript theFader;
    public bool hasBegun;
    public string highScoreText;
    public void Start()
    {
        // The wait before a load runs on scaled time, and so do the fader and this counter. A
        // timeScale left at 0 by an earlier scene would stall all of them.
        Time.timeScale = 1;
        Screen.showCursor = true;
    }
    public void Update()
    {
        // The counter is only decremented while it is at least 0, so it comes to rest just below
        // 0.
        if(startGUICounter>=0)
        {
        startGUICounter-=Time.deltaTime;
        }
        // The record flag is read from saved preferences every frame, so a value written elsewhere
        // appears without reloading this scene.
        if(PlayerPrefs.GetInt("didBeatBestTime")==1)
        {
        highScoreText="*New Record Time!!!*";
        }
        else{
        highScoreText=String.Empty;
        }
    }
    public void OnGUI()
    {
        if(startGUICounter<=0)
        {
        GUI.Box(
        new Rect(
        Screen.width/2-200,
        Screen.height/2-20,
        400,
        75
        ),
        "Controls: \n \n WASD - Move \n Mouse - Look \n Space - Jump \n \n",
        textStyle
        );
        GUI.Box(
        new Rect(
        Screen.width/4+40,
        Screen.height-50,
        400,
        75
        ),
        "#CYBERPUNKJAM 2014           Current Level: "+PlayerPrefs.GetInt("currentLevel")+"\n by Sam Rivera, Northwind Studio",
        textStyle
        );
        GUI.Box(
        new Rect(
        Screen.width/2-200,
        Screen.height/2-100,
        400,
        75
        ),
        highScoreText,
        textStyle
        );
        // Screen.height/4*3 is integer arithmetic, so a 600-pixel-high screen places the row at y
        // 450. The unlock buttons stack above it at offsets of 100, 180 and 260 pixels.
        if(GUI.Button(
        new Rect(
        Screen.width/2-500,
        Screen.height/4*3,
        300,
        75
        ),
        "Play",
        buttonStyle)){
        if(hasBegun==false)
        {
        StartCoroutine(fadeMeIn());
        hasBegun=true;
        // Toggling the cursor hides it after the first click, because Start made it visible.
        Screen.showCursor=!Screen.showCursor;
        }
        }
        // The thresholds are strict: Dragon needs a level of 11 or more, FPM 16 or more, and
        // Inverse 25 or more.
        if(PlayerPrefs.GetInt("currentLevel")>10){
        if(GUI.Button(
        new Rect(
        Screen.width/2-500,
        Screen.height/4*3-100,
        250,
        60
        ),
        "Dragon",
        buttonStyle)){
        if(hasBegun==false)
        {
        StartCoroutine(fadeMeInDragon());
        hasBegun=true;
        Screen.showCursor=!Screen.showCursor;
        }
        }
        }
        if(PlayerPrefs.GetInt("currentLevel")>15){
        if(GUI.Button(
        new Rect(
        Screen.width/2-500,
        Screen.height/4*3-180,
        250,
        60
        ),
        "FPM",
        buttonStyle)){
        if(hasBegun==false)
        {
        StartCoroutine(fadeMeInFPM());
        hasBegun=true;
        Screen.showCursor=!Screen.showCursor;
        }
        }
        }
        if(PlayerPrefs.GetInt("currentLevel")>24){
        if(GUI.Button(
        new Rect(
        Screen.width/2-500,
        Screen.height/4*3-260,
        250,
        60
        ),
        "Inverse",
        buttonStyle)){
        if(hasBegun==false)
        {
        StartCoroutine(fadeMeInInverse());
        hasBegun=true;
        Screen.showCursor=!Screen.showCursor;
        }
        }
        }
        if(GUI.Button(
        new Rect(
        Screen.width/2-150,
        Screen.height/4*3,
        300,
        75
        ),
        "Reset",
        buttonStyle)){
        // Only currentLevel is cleared. didBeatBestTime is left as it is.
        PlayerPrefs.SetInt("currentLevel",0);
        }
        if(GUI.Button(
        new Rect(
        Screen.width/2+200,
        Screen.height/4*3,
        300,
        75
        ),
        "Exit",
        buttonStyle)){
        Application.Quit();
        }
        }
    }
    /// <summary>
    /// Setting startGUICounter to 10 keeps the menu hidden for longer than the three-second wait,
    /// so no buttons return before the load. Each of these coroutines differs only in the scene
    /// name it loads.
    /// </summary>
    public System.Collections.IEnumerator fadeMeIn()
    {
        theFader.fadeUp=true;
        startGUICounter=10;
        yield return new WaitForSeconds(3);
        Application.LoadLevel("main");
    }
    public System.Collections.IEnumerator fadeMeInDragon()
    {
        theFader.fadeUp=true;
        startGUICounter=10;
        yield return new WaitForSeconds(3);
        Application.LoadLevel("dragonLevelunend");
    }
    public System.Collections.IEnumerator fadeMeInFPM()
    {
        theFader.fadeUp=true;
        startGUICounter=10;
        yield return new WaitForSeconds(3);
        Application.LoadLevel("fpmLevels");
    }
    public System.Collections.IEnumerator fadeMeInInverse()
    {
        theFader.fadeUp=true;
        startGUICounter=10;
        yield return new WaitForSeconds(3);
        Application.LoadLevel("fpmLevels");
    }
}
