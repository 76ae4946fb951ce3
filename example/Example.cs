/*
 * Builds a scene in code and steps it from the command line. Scene makes a player object with a
 * CollosionTest and a second object at x 2 with an OtherSphere. Main sets the input axes and a
 * fixed frame time, sends Start once, then sends Update each frame and prints both positions.
 */
using System;
using UnityEngine;

// Does the engine's part: builds the scene in code and plays it.
public static class Example
{
    public static GameObject[] Scene()
    {
        GameObject player = new GameObject(), sphere = new GameObject();
        sphere.transform.position = new Vector3(2, 0, 0);
        CollosionTest test = player.AddComponent<CollosionTest>();
        OtherSphere other = sphere.AddComponent<OtherSphere>();
        test.force = 10;
        test.friction = 2;
        test.other = sphere;
        other.friction = 1;
        other.mass = 1;
        other.radius = 0.5f;
        // The chained assignment gives both scripts the same wall objects, which sit 5 units from
        // the origin on each side along x and z.
        test.WallLeft = other.WallLeft = Wall(-5, 0);
        test.WallRight = other.WallRight = Wall(5, 0);
        test.WallBottom = other.WallBottom = Wall(0, -5);
        test.WallTop = other.WallTop = Wall(0, 5);
        return new[] { player, sphere };
    }

    private static GameObject Wall(float x, float z)
    {
        GameObject wall = new GameObject();
        wall.transform.position = new Vector3(x, 0, z);
        return wall;
    }

    public static void Main(string[] args)
    {
        Input.axes["Horizontal"] = float.Parse(args[0]);
        Input.axes["Vertical"] = float.Parse(args[1]);
        Time.deltaTime = 0.02f;
        GameObject[] spheres = Scene();
        Array.ForEach(spheres, s => s.SendMessage("Start"));
        // args[2] is the frame count, and frames are numbered from 1, so a count of zero or less
        // prints nothing.
        for (int frame = 1; frame <= int.Parse(args[2]); frame++)
        {
            Array.ForEach(spheres, s => s.SendMessage("Update"));
            Console.WriteLine($"{frame}: {spheres[0].transform.position} {spheres[1].transform.position}");
        }
    }
}
