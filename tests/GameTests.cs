/*
 * Runs the game scripts through the example's Program and the stub loop, then checks their
 * effects. xUnit makes a new instance for each test, so the constructor sends console output to
 * that test's writer and loads a fresh scene first. Each test feeds input lines to Program.Frame,
 * then reads back positions, velocities, the Text label, a private field, the saved file and the
 * printed lines.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Quaternion = System.Numerics.Quaternion;

// One class, so the static scene is never shared between tests running at once.
public class GameTests
{
    readonly StringWriter output = new();

    public GameTests()
    {
        Console.SetOut(output);
        Program.LoadScene();
    }

    /// <summary>
    /// Find skips inactive objects, so these helpers throw when the named object is inactive or
    /// missing.
    /// </summary>
    static Transform Get(string name) => GameObject.Find(name).transform;
    static Vector3 BallVelocity() => GameObject.Find("Ball").GetComponent<Rigidbody>().velocity;
    static string Label() => GameObject.Find("Text").GetComponent<Text>().text;

    [Fact]
    public void ClickSpawnsTwoCubesAndPushesTheBall()
    {
        Program.Frame("click");
        // The empty frame lets the clones made in the click frame get their Start, since new
        // scripts start only in the next frame.
        Program.Frame("");
        var clones = PlayerLoop.scene.Where(g => g.name == "Cube(Clone)").Select(g => g.transform).ToList();
        Assert.Equal(2, clones.Count);
        foreach (var clone in clones)
        {
            Assert.Equal(Get("Cube").rotation, clone.rotation);
            var p = clone.position;
            Assert.All(new[] { p.x, p.y, p.z }, v => Assert.True(v == MathF.Round(v) && v >= -5 && v <= 4));
        }
        var field = typeof(CollisionManager).GetField("velocity", BindingFlags.Instance | BindingFlags.NonPublic);
        Assert.Equal(1, (float)field.GetValue(GameObject.Find("Ball").GetComponent<CollisionManager>()), 3);
        // 0.04 is two frames at 1 unit a second along x, 0.02 each.
        Assert.Equal(0.04f, Get("Ball").position.x, 4);
    }

    [Fact]
    public void FrontScoresBouncesAndStaysActive()
    {
        Program.Frame("hit=Front");
        Assert.Equal("Score = 1", Label());
        Assert.Equal(10, BallVelocity().x, 3);
        Assert.NotNull(GameObject.Find("Front"));
        // The printed contact point is Front's own position, as Program.Frame passes it.
        Assert.Contains("(-6, 0, 0)\nCollisione con: Front\n", output.ToString());
    }

    [Fact]
    public void JoypadAndWallsBounceTheBallAway()
    {
        Program.Frame("hit=Joypad");
        Assert.Equal(-10, BallVelocity().x, 3);
        // Reloading gives a fresh ball at rest, so the second hit's velocity owes nothing to the
        // first.
        Program.LoadScene();
        Program.Frame("hit=Right");
        Assert.Equal(-10, BallVelocity().z, 3);
        Assert.Contains("Collision con joypad", output.ToString());
        Assert.Contains("Collision con Left o Right", output.ToString());
    }

    [Fact]
    public void HitTargetIsDeactivatedWithoutBounceAndRBringsItBack()
    {
        Program.Frame("hit=Target");
        Assert.Null(GameObject.Find("Target"));
        Assert.Equal(0, BallVelocity().magnitude);
        Assert.Equal("Score = 0", Label());
        Assert.Contains("(0, 0, 2)\nCollisione con: Target\nTarget\n", output.ToString());
        // Find sees only active objects, so NotNull here shows that R reactivated the target.
        Program.Frame("R");
        Assert.NotNull(GameObject.Find("Target"));
    }

    [Fact]
    public void AxesMovePlayersEnemyFollowsCubeTurns()
    {
        Program.Frame("Horizontal=1");
        Program.Frame("Vertical=-1");
        Program.Frame("");
        Assert.Equal("(4.1, 0, 0.1)", Round(Get("Joypad").position));
        Assert.Equal("(0.04, 0, -1.96)", Round(Get("Player").position));
        // The agent moves 3.5 × 0.02 = 0.07 a frame, so three frames take x from -4 to -3.79.
        Assert.Equal("(-3.79, 0, 0)", Round(Get("Enemy").position));
        Assert.StartsWith("Ciao\nOgni Frame\n(0, 0, 0)\nOgni Frame\n(3.5, 0, 0)\n", output.ToString());
        var turn = Quaternion.CreateFromYawPitchRoll(MathF.PI / 180, MathF.PI / 180, MathF.PI / 180);
        // Equal rotations give a dot near 1; the bound also needs the same sign, since q and -q
        // are one rotation but their dot is -1.
        Assert.True(Quaternion.Dot(turn * turn * turn, Get("Cube").rotation) > 0.999999f);
    }

    [Fact]
    public void SaveManagerWritesBallPositionUntilP()
    {
        Program.Frame("click");
        Program.Frame("P");
        Program.Frame("");
        Assert.Equal(new[] { "0\t0\t0", "0.02\t0\t0" }, File.ReadAllLines("positions.txt"));
        Program.LoadScene();
        Program.Frame("");
        Program.LoadScene();
        Assert.Equal(new[] { "0\t0\t0" }, File.ReadAllLines("positions.txt"));
    }

    [Fact]
    public void MainReportsUnknownWordsPlaysOnAndListsActiveObjects()
    {
        Console.SetIn(new StringReader("jump hit=Nobody\nhit=Target\n"));
        Program.Main();
        var text = output.ToString();
        // The parse messages come before the frame's own output because Program.Frame reports
        // words before running the loop.
        Assert.Contains("Unknown input: jump\nUnknown input: hit=Nobody\nCiao\n", text);
        Assert.Contains("\nText (0, 0, 0) {X:0 Y:0 Z:0 W:1} Score = 0\n", text);
        // The hit in the second line deactivated Target, so it is not listed.
        Assert.DoesNotContain("\nTarget (", text);
    }

    static string Round(Vector3 v) => new Vector3(MathF.Round(v.x, 3), MathF.Round(v.y, 3), MathF.Round(v.z, 3)).ToString();
}
