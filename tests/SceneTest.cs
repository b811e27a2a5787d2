using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example afresh for each test, with no saved prefs, and plays its commands. A test
/// fails if any callback threw.
/// </summary>
public abstract class SceneTest : IDisposable
{
    protected readonly StringWriter output = new StringWriter();

    protected SceneTest()
    {
        Host.Reset();
        UnityEngine.Random.InitState(7);
        Program.Begin(output);
    }

    // Loads a scene that the builder makes, as a scene file would, and plays its first frame.
    protected static void Load(Action builder)
    {
        Host.Reset();
        Host.Register("Parts", builder);
        Host.Start("Parts");
        Host.Frame();
    }

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Run(command);
        }
    }

    // Turns the view onto a point with one drag of the camera pad; degreesPerUnit is what one unit
    // of drag turns the shown view.
    protected static void Aim(Vector3 target, float degreesPerUnit)
    {
        Transform camera = Find<Transform>("Gun Camera");
        Vector3 d = target - camera.position;
        double yaw = Math.Atan2(d.x, d.z) * 180 / Math.PI;
        double pitch = Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI;
        double dx = (yaw - Signed(camera.parent.localEulerAngles.y)) / degreesPerUnit;
        double dy = (pitch + Signed(camera.localEulerAngles.x)) / degreesPerUnit;
        Run("touch cameraCtrl", FormattableString.Invariant($"drag cameraCtrl {dx} {dy}"), "release cameraCtrl");
    }

    static double Signed(float degrees)
    {
        return degrees > 180 ? degrees - 360 : degrees;
    }

    protected static T Find<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    public void Dispose()
    {
        Assert.Empty(Host.Exceptions);
    }
}
