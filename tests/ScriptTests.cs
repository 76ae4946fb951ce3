/*
 * Tests both scripts on the scene from Example.Scene by stepping frames by hand. The tests check
 * positions, the other sphere's currentV, and the player's private preV, which they read by
 * reflection. One test captures console output to check the logged messages.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// One class, so that tests sharing the static Time and Input never run in parallel.
public class ScriptTests
{
    private readonly GameObject player, sphere;
    private readonly CollosionTest test;
    private readonly OtherSphere other;

    /// <summary>
    /// xUnit makes a new instance for each test. Clearing the static axes here stops one test's
    /// steering from leaking into the next.
    /// </summary>
    public ScriptTests()
    {
        Time.deltaTime = 0.02f;
        Input.axes.Clear();
        GameObject[] spheres = Example.Scene();
        player = spheres[0];
        sphere = spheres[1];
        test = player.GetComponent<CollosionTest>();
        other = sphere.GetComponent<OtherSphere>();
        player.SendMessage("Start");
        sphere.SendMessage("Start");
    }

    private void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            player.SendMessage("Update");
            sphere.SendMessage("Update");
        }
    }

    /// <summary>
    /// GetField returns null if preV is absent, so renaming that field makes this throw.
    /// </summary>
    private Vector3 PlayerV()
    {
        return (Vector3)typeof(CollosionTest).GetField("preV", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(test);
    }

    [Fact]
    public void SteeringMovesThePlayerAndFrictionStopsIt()
    {
        Input.axes["Vertical"] = 1;
        Frames(5);
        Input.axes["Vertical"] = 0;
        Frames(55);
        float z = player.transform.position.z;
        Assert.True(z > 0);
        Frames(1);
        Assert.Equal(z, player.transform.position.z);
    }

    [Fact]
    public void CollisionHandsThePlayersVelocityToTheOtherSphere()
    {
        Input.axes["Horizontal"] = 1;
        Vector3 pre = player.transform.position, v = PlayerV();
        // Steps only the player until the other sphere gains x velocity, for at most 100 frames.
        // The loop keeps the player's position and velocity from just before the frame of the hit.
        for (int i = 0; i < 100 && other.currentV.x == 0; i++)
        {
            pre = player.transform.position;
            v = PlayerV();
            player.SendMessage("Update");
        }
        // The expected value is the pre-hit velocity plus one frame of acceleration: force 10
        // minus friction 2, times dt 0.02, adds 0.16. It is compared to 4 decimals.
        Assert.Equal(v.x + Time.deltaTime * (test.force - test.friction), other.currentV.x, 4);
        Assert.Equal(0, PlayerV().x);
        Assert.Equal(pre.x, player.transform.position.x);
    }

    [Fact]
    public void OverlappingSpheresExchangeOnlyWhileApproaching()
    {
        // The player starts at the origin, so the sphere begins 0.5 away and moves toward it. Its
        // x must still be exactly 0.5 after ten frames.
        sphere.transform.position = new Vector3(0.5f, 0, 0);
        other.currentV = new Vector3(-1, 0, 0);
        Frames(10);
        Assert.Equal(0.5f, sphere.transform.position.x);
    }

    [Fact]
    public void OtherSphereRollsAndFrictionStopsIt()
    {
        other.currentV = new Vector3(1, 0, 0);
        Frames(60);
        float x = sphere.transform.position.x;
        Assert.True(x > 2);
        Frames(1);
        Assert.Equal(0, other.currentV.x);
        Assert.Equal(x, sphere.transform.position.x);
    }

    [Fact]
    public void WallsBounceBothSpheres()
    {
        // Both spheres head for walls: the sphere toward the corner at x 5 and z 5, the player
        // toward x -5. The player's x rising afterward shows it bounced.
        sphere.transform.position = new Vector3(3, 0, 3);
        other.currentV = new Vector3(2, 0, 2);
        Input.axes["Horizontal"] = -1;
        Frames(60);
        Assert.True(other.currentV.x < 0 && other.currentV.z < 0);
        float x = player.transform.position.x;
        Frames(10);
        Assert.True(player.transform.position.x > x);
    }

    [Fact]
    public void MissingSetupIsLoggedAndThePlayerStillMoves()
    {
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        test.other = null;
        test.WallTop = null;
        Input.axes["Vertical"] = 1;
        Frames(5);
        Assert.Contains("碰撞球没有设置好", log.ToString());
        Assert.Contains("墙壁没有设置好", log.ToString());
        Assert.True(player.transform.position.z > 0);
    }
}
