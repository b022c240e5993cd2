// The host's part for the tests: each test starts from an empty scene, builds the objects that the
// scripts look up, runs frames and walks the player into triggers.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The tests share the stand-in's static scene, time and PlayerPrefs.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Stage
{
    protected GameObject player;
    protected Collider body;

    protected Stage()
    {
        Host.Reset("main");
        PlayerPrefs.DeleteAll();
    }

    protected static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    protected static T Get<T>(Component c) where T : Component => (T)c.GetComponent(typeof(T));

    // Runs frames of 0.1 s for about the given seconds, or until a scene loads; returns its name.
    protected static string Run(float seconds)
    {
        string loaded = null;
        for (int i = 0; i < Math.Round(seconds * 10) && loaded == null; i++)
            loaded = Host.Frame(0.1f);
        return loaded;
    }

    protected static string[] Drawn => Host.drawn.Select(d => d.text).ToArray();

    protected static int Level => PlayerPrefs.GetInt("currentLevel");

    // Clicks the middle of a button that the last frame drew.
    protected static void Click(string button)
    {
        var rect = Host.drawn.First(d => d.text == button).rect;
        Host.click = new Vector2(rect.x + rect.width / 2, rect.y + rect.height / 2);
    }

    protected static faderScript Fader()
    {
        var fader = Add<GUITexture>("fader").gameObject.AddComponent<faderScript>();
        fader.fadeSpeed = 1;
        return fader;
    }

    protected static timerScript Timer() => Add<timerScript>("timer");

    // The player and what its scripts look up: the camera and the invulnerability screen.
    protected void Player()
    {
        Add<Camera>("Main Camera").fieldOfView = 95;
        Add<Renderer>("techScreen");
        player = new GameObject("player") { tag = "Player" };
        body = player.AddComponent<CharacterController>();
        var motor = player.AddComponent<CharacterMotor>();
        motor.movement.maxForwardSpeed = 10;
        motor.jumping.extraHeight = 1;
        player.AddComponent<powerupController>().enhanceFactor = 2;
        player.AddComponent<crystalController>();
        player.AddComponent<AudioSource>();
        player.AddComponent<playerSOunds>().jumpSound = new AudioClip("jump");
    }
}
