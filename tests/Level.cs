using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds the tests' levels: a main camera at (0, 0, -10) looking along z, so that the screen point (x, 0) looks at the world's (x, 0).
static class Level
{
    public static void Camera()
    {
        var camera = new GameObject("camera") { tag = "MainCamera" };
        camera.AddComponent<UnityEngine.Camera>();
        camera.transform.position = new Vector3(0, 0, -10);
    }

    public static void Play(Action build) => Engine.Load(() =>
    {
        Camera();
        build();
    });

    // An object with a collider at (x, 0, 0), where a touch or a click at (x, 0) lands.
    public static GameObject Button(string tag, float x)
    {
        var button = new GameObject(tag) { tag = tag };
        button.transform.position = new Vector3(x, 0, 0);
        button.AddComponent<Collider>();
        return button;
    }

    public static void Click(float x) => Engine.Click(new Vector2(x, 0));

    /// <summary>
    /// The touch is held until a new Engine.Load clears it.
    /// </summary>
    public static void Touch(float x) => Engine.Press(new Vector2(x, 0));
}
