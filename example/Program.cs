// Plays one small level of the game through the stand-in engine in stubs/, doing the host's part that Unity does, and prints what happens.
using System;
using UnityEngine;

GameObject wheel = null, explosion = null;
// The level's builder fills these with the five cars each time it runs, so after the restart they
// name the rebuilt cars, just as wheel and explosion name the rebuilt objects.
var cars = new GameObject[5];

// Controls lie in a row at y = 0; the camera looks along z, so the screen point (x, y) lands on the world's (x, y).
GameObject Button(string tag, float x)
{
    var button = new GameObject(tag) { tag = tag };
    button.transform.position = new Vector3(x, 0, 0);
    button.AddComponent<Collider>();
    return button;
}

// Raycasts the screen point from the main camera, sends OnMouseDown to the nearest collider's
// object at once, then runs one frame.
void Tap(float x)
{
    Engine.Click(new Vector2(x, 0));
    Engine.Run();
}

Engine.Load(() =>
{
    var camera = new GameObject("camera") { tag = "MainCamera" };
    camera.AddComponent<Camera>();
    camera.transform.position = new Vector3(0, 0, -10);

    // The prefab is kept out of the scene, so FindWithTag later can only find a fired copy of it.
    var prefab = Engine.Prefab("bullet");
    prefab.tag = "bullet";
    prefab.AddComponent<Collider>();
    prefab.AddComponent<Rigidbody>();
    var shell = prefab.AddComponent<bullet>();
    shell.source = prefab.AddComponent<AudioSource>();
    shell.ParticleSyst = explosion = new GameObject("explosion");
    shell.ParticleSyst2 = new GameObject("trail");
    var tank = new GameObject("tank").AddComponent<canonTank>();
    tank.bullet = prefab.transform;
    tank.canon = new GameObject("canon").transform;
    tank.canon.position = new Vector3(0, 5, 0);
    // A 90-degree yaw turns the canon's forward from +z to +x, toward the wall at x = 10.
    tank.canon.eulerAngles = new Vector3(0, 90, 0);
    tank.cubeTank = new GameObject("flash");
    tank.CTRL = Button("fire", 0);
    var wall = Button("wall", 10);
    // At the canon's height of 5, the wall's 2 by 4 by 4 box spans x 9 to 11 and y 3 to 7. A
    // bullet's unit box first overlaps it once its x passes 8.5, and a tap along y = 0 never lands
    // on it.
    wall.transform.position = new Vector3(10, 5, 0);
    wall.GetComponent<Collider>().size = new Vector3(2, 4, 4);

    wheel = new GameObject("wheel") { tag = "wheel" };
    // Both joysticks steer the same object, the one tagged wheel.
    new GameObject("right joystick").AddComponent<joystickD>().tagg = "wheel";
    new GameObject("left joystick").AddComponent<JoystickG>().tagg = "wheel";
    Button("ctrld1", 2);
    Button("ctrlg1", 4);

    var garage = Button("next", 6).AddComponent<changeCar>();
    for (int i = 0; i < 5; i++)
    {
        typeof(changeCar).GetField("v" + (i + 1)).SetValue(garage, cars[i] = new GameObject("car " + (i + 1)));
        typeof(changeCar).GetField("v" + (i + 1) + "phy").SetValue(garage, new GameObject("physics " + (i + 1)));
    }

    Button("previous", 8).AddComponent<CarPrevButton>().button = garage.gameObject;
    Button("restart", 12).AddComponent<exit>();
});
// The first frame runs Start on every behaviour the builder made.
Engine.Run();

// The point (2, 0) is over ctrld1, and the touch stays held through the ten frames until Lift
// removes it.
Engine.Press(new Vector2(2, 0));
Engine.Run(10);
Engine.Lift(new Vector2(2, 0));
Console.WriteLine($"ctrld1 held for 10 frames: the wheel is at {wheel.transform.eulerAngles.y} degrees about y");

Engine.Press(new Vector2(0, 0));
Engine.Run();
Engine.Lift(new Vector2(0, 0));
var fired = GameObject.FindWithTag("bullet");
Console.WriteLine($"fire touched: a bullet spawned at {fired.transform.position}, velocity {fired.GetComponent<Rigidbody>().velocity}");
// Runs a frame at a time until the explosion object is active. It gives up at 2 seconds, which is
// 100 frames of 0.02 s.
do Engine.Run(); while (!explosion.activeSelf && Engine.time < 2);
var hit = Engine.time;
Console.WriteLine($"it hit the wall at {fired.transform.position}: explosion shows: {explosion.activeSelf}, sound plays: {fired.GetComponent<AudioSource>().isPlaying}");
while (GameObject.FindWithTag("bullet") != null && Engine.time < hit + 2) Engine.Run();
Console.WriteLine($"the bullet is gone {Engine.time - hit:F2} s after the hit");

Tap(6);
Tap(6);
// From car 1, two nexts reach car 3, and previous goes back to car 2.
Tap(8);
Console.WriteLine($"next, next, previous: {Array.Find(cars, c => c.activeSelf).name} shows");

// Restart reloads level 0, which clears the scene and reruns the builder, so wheel, explosion and
// cars are reassigned to fresh objects.
Tap(12);
Console.WriteLine($"restart: level {Application.loadedLevel} built again; the wheel is at {wheel.transform.eulerAngles.y} degrees, {Array.Find(cars, c => c.activeSelf).name} shows, bullet in play: {GameObject.FindWithTag("bullet") != null}");
