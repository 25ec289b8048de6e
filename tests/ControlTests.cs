/*
 * Exercises the steering, cannon, bullet, torque and vehicle scripts through levels built by
 * Level.Play. Each test holds touches on collider buttons whose screen point (x, 0) lines up with
 * world x, runs frames of 0.02 s, and checks the rotations, positions, torques and spawned
 * objects. Every Level.Play goes through Engine.Load, which clears the scene and any held touches,
 * so one helper call's touch does not carry into the next. Objects made inside a builder reach the
 * test through captured locals, because they exist only once Load has run the builder.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ControlTests
{
    static void Turns<T>(string control, float step) where T : MonoBehaviour, new()
    {
        GameObject wheel = null;
        Level.Play(() =>
        {
            wheel = new GameObject("wheel") { tag = "wheel" };
            // T is known only as a MonoBehaviour, so its tagg field is reached by reflection.
            typeof(T).GetField("tagg").SetValue(new GameObject("joystick").AddComponent<T>(), "wheel");
            Level.Button(control, 2);
        });
        Level.Touch(2);
        // After four frames of a held touch, a step of 3 should read 12 and a step of -3 should
        // read -12; the stub's raw Euler field lets the value go negative.
        Engine.Run(4);
        Assert.Equal(4 * step, wheel.transform.eulerAngles.y);
    }

    [Fact]
    public void EachWheelJoystickTurnsItsWheelWhileItsControlIsTouched()
    {
        Turns<joystickD>("ctrld1", 3);
        Turns<JoystickD2>("ctrld2", 3);
        Turns<JoystickD3>("ctrld3", 3);
        Turns<JoystickD4>("ctrld4", 3);
        Turns<JoystickG>("ctrlg1", -3);
        Turns<JoystickG2>("ctrlg2", -3);
        Turns<JoystickG3>("ctrlg3", -3);
        Turns<JoystickG4>("ctrlg4", -3);
    }

    [Fact]
    public void ATouchOnNothingOrOnAnotherControlTurnsNothing()
    {
        GameObject wheel = null;
        Level.Play(() =>
        {
            wheel = new GameObject("wheel") { tag = "wheel" };
            new GameObject("joystick").AddComponent<joystickD>().tagg = "wheel";
            Level.Button("ctrld1", 2);
            Level.Button("ctrlg1", 4);
        });
        // The point (4, 0) lands on ctrlg1, which this joystickD does not answer, and (9, 0) lands
        // on no collider at all.
        Level.Touch(4);
        Level.Touch(9);
        Engine.Run(4);
        Assert.Equal(0, wheel.transform.eulerAngles.y);
    }

    [Fact]
    public void FourWheelSteeringTurnsEachWheelByItsControls()
    {
        var tags = new[] { "gb", "gh", "db", "dh" };
        var wheels = new List<GameObject>();
        Level.Play(() =>
        {
            var steering = new GameObject("steering").AddComponent<utimateControl>();
            steering.turnSpeed = 2;
            foreach (var tag in tags)
            {
                typeof(utimateControl).GetField(tag).SetValue(steering, tag);
                wheels.Add(new GameObject(tag) { tag = tag });
            }

            Level.Button("ctrld1", 2);
            Level.Button("ctrlg2", 4);
            Level.Button("ctrld3", 6);
            Level.Button("ctrlg4", 8);
        });
        // All four controls are held for 50 frames, one second. The gb and db wheels must turn by
        // the same amount, gh and dh by its negative, and that amount must fall within 128 to 134
        // degrees.
        foreach (var x in new[] { 2, 4, 6, 8 }) Level.Touch(x);
        Engine.Run(50);
        var turned = wheels[0].transform.eulerAngles.y;
        Assert.InRange(turned, 2 * 64, 2 * 67);
        Assert.Equal(new[] { turned, -turned, turned, -turned }, wheels.Select(w => w.transform.eulerAngles.y));
    }

    static canonTank Cannon()
    {
        canonTank cannon = null;
        Level.Play(() =>
        {
            cannon = new GameObject("tank").AddComponent<canonTank>();
            cannon.canon = new GameObject("canon").transform;
            cannon.canon.position = new Vector3(0, 5, 0);
            cannon.canon.eulerAngles = new Vector3(0, 90, 0);
            // The fire control sits at x = 2, where Cannon then presses a touch that is never
            // lifted, so it stays held on every later frame.
            cannon.CTRL = Level.Button("CTRL", 2);
            cannon.cubeTank = new GameObject("cubeTank");
            // The shell prefab stays out of the scene, so Shells counts only copies made by
            // firing.
            var shell = Engine.Prefab("shell");
            shell.tag = "shell";
            shell.AddComponent<Rigidbody>();
            cannon.bullet = shell.transform;
        });
        Level.Touch(2);
        return cannon;
    }

    static GameObject[] Shells() => Engine.objects.Where(g => g.tag == "shell").ToArray();

    [Fact]
    public void TouchingTheFireControlShootsABulletFromTheCanon()
    {
        var cannon = Cannon();
        Engine.Run(1);
        Assert.False(cannon.cubeTank.activeSelf);
        var shell = Assert.Single(Shells());
        Assert.Equal(new Vector3(0, 5, 0), shell.transform.position);
        Assert.Equal(new Vector3(0, 90, 0), shell.transform.eulerAngles);
        var velocity = shell.GetComponent<Rigidbody>().velocity;
        // The yaw of 90 turns the canon's forward to +x, so the velocity must be (121, 0, 0).
        Assert.Equal(121, velocity.x, 3);
        Assert.Equal(0, velocity.y, 3);
        Assert.Equal(0, velocity.z, 3);
    }

    [Fact]
    public void TheCannonFiresAgainOnlyOnceASecondHasPassed()
    {
        Cannon();
        // The first 45 frames bring time to 0.9 s and the next 10 to 1.1 s, so the second shot
        // must come between those times.
        Engine.Run(45);
        Assert.Single(Shells());
        Engine.Run(10);
        Assert.Equal(2, Shells().Length);
    }

    [Fact]
    public void ABulletThatHitsAWallExplodesAndIsGoneASecondLater()
    {
        bullet shell = null;
        Level.Play(() =>
        {
            shell = new GameObject("bullet").AddComponent<bullet>();
            shell.gameObject.AddComponent<Collider>();
            shell.gameObject.AddComponent<Rigidbody>().velocity = new Vector3(10, 0, 0);
            shell.source = shell.gameObject.AddComponent<AudioSource>();
            shell.ParticleSyst = new GameObject("explosion");
            shell.ParticleSyst2 = new GameObject("trail");
            // At 10 units a second the bullet moves 0.2 a frame, and unit boxes overlap only when
            // their centres are less than 1 apart. At x = 2.0 after ten frames it is still clear
            // of the wall at 3.1, and at 2.2 on the eleventh frame it hits.
            Level.Button("wall", 3.1f);
        });
        Engine.Run(10);
        Assert.False(shell.ParticleSyst.activeSelf);
        Assert.True(shell.ParticleSyst2.activeSelf);
        Engine.Run(1);
        Assert.True(shell.ParticleSyst.activeSelf);
        Assert.False(shell.ParticleSyst2.activeSelf);
        Assert.True(shell.source.isPlaying);
        // The bullet must still be in the scene 0.9 s after the hit and gone by 1.1 s.
        Engine.Run(45);
        Assert.Contains(shell.gameObject, Engine.objects);
        Engine.Run(10);
        Assert.DoesNotContain(shell.gameObject, Engine.objects);
    }

    static RearWheelTorque Drive(string tag)
    {
        var drive = new GameObject(tag) { tag = tag }.AddComponent<RearWheelTorque>();
        drive.maxTorque = 50;
        drive.WRRvehiculeDH = new GameObject("right wheel").AddComponent<WheelCollider>();
        drive.WRLvehiculeDH = new GameObject("left wheel").AddComponent<WheelCollider>();
        return drive;
    }

    [Fact]
    public void RearWheelTorqueDrivesBothWheels()
    {
        RearWheelTorque drive = null;
        Level.Play(() => drive = Drive("car"));
        Engine.Run(3);
        Assert.Equal(50, drive.WRRvehiculeDH.motorTorque);
        Assert.Equal(50, drive.WRLvehiculeDH.motorTorque);
    }

    [Fact]
    public void StartTorqueKeepsTheFourWheelsFromBeingDriven()
    {
        var drives = new List<RearWheelTorque>();
        Level.Play(() =>
        {
            foreach (var tag in new[] { "GB", "GH", "DB", "DH" }) drives.Add(Drive(tag));
            new GameObject("start").AddComponent<startTorque>();
        });
        Engine.Run(10);
        Assert.All(drives, d => Assert.Equal(0, d.WRRvehiculeDH.motorTorque + d.WRLvehiculeDH.motorTorque));
    }

    [Fact]
    public void VehiclesMoveAndTurnOnTheirInvokesAndTakeTheirCentreOfMass()
    {
        moncar car = null;
        moderotate train = null;
        Rigidbody body = null;
        Level.Play(() =>
        {
            car = new GameObject("car").AddComponent<moncar>();
            car.maxSpeed = 0.5f;
            car.transform.eulerAngles = new Vector3(0, 90, 0);
            train = new GameObject("train").AddComponent<moderotate>();
            train.TurnSpeed = 2;
            body = new GameObject("body").AddComponent<Rigidbody>();
            body.gameObject.AddComponent<centerMass>().com = new Vector3(0, -1, 0);
        });
        Engine.Run(50);
        // Though the car faces 90 degrees about y, the test expects x to stay at 0 and z to fall
        // between -25 and -24, which are 50 and 48 times -0.5.
        Assert.Equal(0, car.transform.position.x, 3);
        Assert.InRange(car.transform.position.z, -0.5f * 50, -0.5f * 48);
        // After one second at TurnSpeed 2, the train's yaw must land between 64 and 68.
        Assert.InRange(train.transform.eulerAngles.y, 2 * 32, 2 * 34);
        Assert.Equal(new Vector3(0, -1, 0), body.centerOfMass);
    }
}
