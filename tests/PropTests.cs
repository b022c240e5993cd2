/*
 * Unity-style scene scripts for visual props are driven through fixed frames here, and their
 * transforms and materials are checked afterwards. Each test builds props on fresh GameObjects,
 * sets their public fields, advances simulated time with Run and then asserts the expected numeric
 * results. Material tests check the flicker alpha, the scroll offset, the texture pick and the
 * three-state colour cycle. Motion tests check facing, bobbing, swaying, spinning and tilting.
 * Follower tests need a tagged player from Player() so that scripts can aim at it.
 */
using System;
using UnityEngine;
using Xunit;

public class PropTests : Stage
{
    /// <summary>
    /// Props need a Renderer before their own component is added, so the Renderer is created first
    /// and the prop is attached to the same GameObject.
    /// </summary>
    static T Prop<T>(string name) where T : Component, new() => Add<Renderer>(name).gameObject.AddComponent<T>();

    /// <summary>
    /// Maps a Unity Euler angle from 0..360 to -180..180, so 350 becomes -10 and small negative
    /// tilts can be range-checked.
    /// </summary>
    static float Signed(float degrees) => degrees > 180 ? degrees - 360 : degrees;

    [Fact]
    public void MaterialEffectsFlickerCycleTintsScrollAndSwitch()
    {
        var flicker = Prop<alphaRandomizer>("flicker");
        var changer = Prop<colorChanger>("changer");
        var flipped = Prop<colorChanger>("flipped");
        foreach (var c in new[] { changer, flipped })
        {
            c.renderer.materials = new[] { new Material(), new Material() };
            // Each changer tints over two materials, and with a duration of 1 each colour state
            // should last one second, or ten frames.
            c.duration = 1;
        }
        // The flipped changer is expected to tint materials[0] where the plain one tints
        // materials[1], as the asserts below compare.
        flipped.flipColor = true;
        var scroller = Prop<textureScroller>("scroller");
        // At 0.5 units per second for 0.5 s, the X offset should reach 0.5 × 0.5 = 0.25, while Y
        // stays 0 because only scrollOnX is set.
        scroller.scrollSpeed = 0.5f;
        scroller.scrollOnX = true;
        var switcher = Prop<textureSwitcher>("switcher");
        switcher.myTextures = new[] { new Material(), new Material() };
        Run(0.5f);
        Assert.InRange(flicker.renderer.material.GetColor("_TintColor").a, 0.01f, 0.1f);
        Assert.Equal(0.25f, scroller.renderer.material.mainTextureOffset.x, 3);
        Assert.Equal(0, scroller.renderer.material.mainTextureOffset.y);
        Assert.Contains(switcher.renderer.material, switcher.myTextures);
        // At half a second the untinted material of each changer still holds the default colour.
        Assert.Equal(default, changer.renderer.materials[0].color);
        Assert.Equal(default, flipped.renderer.materials[1].color);
        // Each state tints between its pair: red and blue, then yellow and blue, then yellow and red.
        foreach (int state in new[] { 1, 2, 3, 1 })
        {
            Assert.Equal(state, changer.transState);
            foreach (var tint in new[] { changer.renderer.materials[1].color, flipped.renderer.materials[0].color })
            {
                // In state 2 both green and blue are present, state 1 has no green and state 3 has
                // no blue, so each state is told apart by its channels.
                Assert.Equal(state == 2, tint.g > 0 && tint.b > 0);
                Assert.Equal(state == 1, tint.g == 0);
                Assert.Equal(state == 3, tint.b == 0);
            }
            Run(1);
        }
    }

    [Fact]
    public void MovingPropsFaceBobSwaySpinAndTilt()
    {
        Player();
        player.transform.position = new Vector3(3, 4, 12);
        var head = Add<headBehavior>("head");
        var bob = Add<headBehavior1>("bob");
        var sway = Add<moveLeftRight>("sway");
        // All three movers use speed 1, so after one second head and bob should rise to y = 1 and
        // sway should reach z = 1.
        head.moveSpeed = bob.moveSpeed = sway.moveSpeed = 1;
        var spin = Add<tentacleHolder>("spin");
        spin.myRotationSpeed = 90;
        var roll = Add<tentacleHolder>("roll");
        roll.flipRot = true;
        var turn = Add<tentacleHolder>("turn");
        turn.flipRot = turn.flipOther = true;
        // Roll and turn get π/2 per second, and after one second roll's forward should point
        // straight down while turn's points along +X.
        roll.myRotationSpeed = turn.myRotationSpeed = (float)Math.PI / 2;
        var tilt = Add<randomRotator>("tilt");
        Run(1);
        Vector3 up = head.transform.up, toPlayer = player.transform.position - head.transform.position;
        // The absolute dot product of the head's up axis with the direction to the player, divided
        // by the distance, is 1 when the two are parallel, in either sense.
        Assert.Equal(1, Math.Abs(up.x * toPlayer.x + up.y * toPlayer.y + up.z * toPlayer.z) / Math.Sqrt(toPlayer.x * toPlayer.x + toPlayer.y * toPlayer.y + toPlayer.z * toPlayer.z), 3);
        Assert.Equal(1, head.transform.position.y, 3);
        Assert.Equal(1, bob.transform.position.y, 3);
        Assert.Equal(1, sway.transform.position.z, 3);
        // At 90 degrees per second for one second, spin should end at z = 90.
        Assert.Equal(90, spin.transform.eulerAngles.z, 2);
        Assert.Equal(-1, roll.transform.forward.y, 3);
        Assert.Equal(1, turn.transform.forward.x, 3);
        Vector3 tilted = tilt.transform.eulerAngles;
        // Each tilt angle must fall in -20..19.01 degrees once it is turned into a signed angle.
        Assert.All(new[] { tilted.x, tilted.y, tilted.z }, a => Assert.InRange(Signed(a), -20, 19.01f));
        Run(3);
        // The bob reverses after three seconds; the sway, starting mid-leg, passes its start.
        Assert.InRange(bob.transform.position.y, 2, 2.4f);
        Assert.InRange(sway.transform.position.z, -1, -0.6f);
        // The tilt's Y angle must not change across three more seconds.
        Assert.Equal(tilted.y, tilt.transform.eulerAngles.y);
    }

    [Fact]
    public void FollowersTurnMoveAndKeepUpWithThePlayer()
    {
        Player();
        player.transform.position = new Vector3(10, 5, 10);
        var looker = Add<lookAtPlayer>("looker");
        var wall = Add<followerWall>("wall");
        wall.mySpeed = 2;
        var floor = Add<floorMover>("floor");
        floor.transform.position = new Vector3(0, -1, 0);
        Run(0.1f);
        // From the origin toward (10, 5, 10) the yaw is atan2(10, 10) = 45 degrees, and the pitch
        // is expected to stay 0.
        Assert.Equal(45, looker.transform.eulerAngles.y, 3);
        Assert.Equal(0, looker.transform.eulerAngles.x, 3);
        Vector3 moved = wall.transform.position, facing = wall.transform.forward;
        // At speed 2 over 0.1 s the wall should move 0.2 units from the origin.
        Assert.Equal(0.2, Math.Sqrt(moved.x * moved.x + moved.y * moved.y + moved.z * moved.z), 3);
        Vector3 right = wall.transform.right;
        // A dot product of -0.2 with its right axis means the whole move went to the wall's left.
        Assert.Equal(-0.2, moved.x * right.x + moved.y * right.y + moved.z * right.z, 3);
        // (10, 5, 10) has length 15, so dividing the dot product by 15 gives the cosine to the
        // player, and 1 means the wall faces it.
        Assert.Equal(1, (facing.x * 10 + facing.y * 5 + facing.z * 10) / 15, 2);
        Run(2.8f);
        // The floor should stay put until about three seconds have passed and then jump to the
        // player's X and Z, keeping its own Y of -1.
        Assert.Equal(0, floor.transform.position.x);
        Run(0.3f);
        Assert.Equal(10, floor.transform.position.x);
        Assert.Equal(-1, floor.transform.position.y);
        Assert.Equal(10, floor.transform.position.z);
    }
}
