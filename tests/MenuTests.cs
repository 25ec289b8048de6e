/*
 * Drives the garage, vehicle choice, camera, panel, timer and level scripts by clicks. Each test
 * builds a level through Level.Play and runs one frame so every Start runs. A click then raycasts
 * from the camera at (x, 0) and sends OnMouseDown to the button object there. The local Click
 * follows each click with a frame, so anything the scripts do in Update happens before the
 * asserts. Vector3 has no tolerance in its struct equality here, so positions and angles must
 * match the float literals exactly.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    static GameObject[] Garage()
    {
        // The builder runs inside Level.Play and fills this array, so it holds this level's cars
        // when Garage returns.
        var cars = new GameObject[5];
        Level.Play(() =>
        {
            var garage = Level.Button("next", 2).AddComponent<changeCar>();
            for (int i = 0; i < 5; i++)
            {
                typeof(changeCar).GetField("v" + (i + 1)).SetValue(garage, cars[i] = new GameObject("v" + (i + 1)));
                // Every physics object shares the name phy, which lets the first test check that
                // none of them is active.
                typeof(changeCar).GetField("v" + (i + 1) + "phy").SetValue(garage, new GameObject("phy"));
            }

            Level.Button("previous", 4).AddComponent<CarPrevButton>().button = garage.gameObject;
        });
        Engine.Run(1);
        return cars;
    }

    /// <summary>
    /// Returns the 1-based numbers of the active cars, so { 2 } means only the second car shows.
    /// </summary>
    static int[] Shown(GameObject[] cars) => Enumerable.Range(1, 5).Where(i => cars[i - 1].activeSelf).ToArray();

    static void Click(float x)
    {
        Level.Click(x);
        Engine.Run(1);
    }

    [Fact]
    public void TheGarageButtonsShowTheNextAndThePreviousCar()
    {
        var cars = Garage();
        Assert.Equal(new[] { 1 }, Shown(cars));
        Assert.DoesNotContain(Engine.objects, g => g.name == "phy" && g.activeSelf);
        Click(2);
        Assert.Equal(new[] { 2 }, Shown(cars));
        Click(4);
        Assert.Equal(new[] { 1 }, Shown(cars));
    }

    [Fact]
    public void TheGarageWrapsFromTheFifthCarToTheFirstAndBack()
    {
        var cars = Garage();
        // Four nexts walk through cars 2 to 5. The fifth next wraps to car 1, and previous from
        // there wraps back to 5.
        for (int i = 0; i < 4; i++) Click(2);
        Assert.Equal(new[] { 5 }, Shown(cars));
        Click(2);
        Assert.Equal(new[] { 1 }, Shown(cars));
        Click(4);
        Assert.Equal(new[] { 5 }, Shown(cars));
    }

    [Fact]
    public void TheVehicleChoiceMovesToTheNextOfThreeAndWraps()
    {
        vehicleselectAP choice = null;
        Level.Play(() =>
        {
            choice = Level.Button("choice", 2).AddComponent<vehicleselectAP>();
            foreach (var name in new[] { "v1", "v2", "v3", "v1jeu", "v2jeu", "v3jeu" }) typeof(vehicleselectAP).GetField(name).SetValue(choice, new GameObject(name));
            choice.vehicleName = new GameObject("name").AddComponent<TextMesh>();
        });
        void Shows(string name, params bool[] shown)
        {
            Assert.Equal(name, choice.vehicleName.text);
            // Each menu model must show or hide together with its in-game match, v1 with v1jeu and
            // so on; shown.Concat(shown) checks both halves.
            Assert.Equal(shown.Concat(shown), new[] { choice.v1, choice.v2, choice.v3, choice.v1jeu, choice.v2jeu, choice.v3jeu }.Select(v => v.activeSelf));
        }

        Engine.Run(1);
        Shows("car", true, false, false);
        Click(2);
        Shows("tank", false, true, false);
        Click(2);
        Shows("tank", false, false, true);
        Click(2);
        Shows("car", true, false, false);
    }

    [Fact]
    public void CameraSwitchesPutTheViewAboveTheLevelInPerspective()
    {
        GameCameraSwitch game = null;
        OverviewCameraSwitch overview = null;
        Level.Play(() =>
        {
            var view = new GameObject("view");
            var panel = new GameObject("panel");
            game = Level.Button("game", 2).AddComponent<GameCameraSwitch>();
            game.camera1 = view;
            // Both switches share one view and one panel, so each click moves the same view
            // object.
            game.cameraCompJeu = panel;
            game.camera2 = new GameObject("map").AddComponent<Camera>();
            game.ctrlgh = new GameObject("ctrlgh");
            game.ctrldh = new GameObject("ctrldh");
            overview = Level.Button("overview", 4).AddComponent<OverviewCameraSwitch>();
            overview.camera1 = view;
            overview.cameraCompJeu = panel;
            overview.camera2 = new GameObject("overview map").AddComponent<Camera>();
        });
        Engine.Run(1);
        Assert.False(game.cameraCompJeu.activeSelf);
        Assert.True(game.camera2.orthographic && overview.camera2.orthographic);
        Click(2);
        Assert.Equal(new Vector3(227.89f, 159.2f, 150), game.camera1.transform.position);
        Assert.Equal(new Vector3(90, 0, 0), game.camera1.transform.eulerAngles);
        // The game switch must turn off its own map camera's orthographic mode and hide both
        // controls, while the overview's map camera stays orthographic until its own click.
        Assert.False(game.ctrlgh.activeSelf || game.ctrldh.activeSelf || game.camera2.orthographic);
        Assert.True(overview.camera2.orthographic);
        Click(4);
        Assert.Equal(new Vector3(540, 103, -254), overview.camera1.transform.position);
        Assert.Equal(new Vector3(90, 0, 0), overview.camera1.transform.eulerAngles);
        Assert.False(overview.camera2.orthographic);
    }

    [Fact]
    public void CameraViewButtonsMoveTheViewAndTheToggleIsBackAtItsFirstViewOnTheThirdClick()
    {
        moveCamera move = null;
        rotate toggle = null;
        Level.Play(() =>
        {
            var view = new GameObject("view");
            move = Level.Button("move", 2).AddComponent<moveCamera>();
            (move.x, move.y, move.z, move.Rx, move.Ry, move.Rz, move.zoom) = (1, 2, 3, 10, 20, 30, 40);
            move.camera1 = view;
            move.camera2 = new GameObject("map").AddComponent<Camera>();
            toggle = Level.Button("rotate", 4).AddComponent<rotate>();
            toggle.camera1 = view;
        });
        Engine.Run(1);
        Click(2);
        Assert.Equal(new Vector3(1, 2, 3), move.camera1.transform.position);
        Assert.Equal(new Vector3(10, 20, 30), move.camera1.transform.eulerAngles);
        Assert.Equal(40, move.camera2.orthographicSize);
        // The third expected view equals the first, so the toggle cycles through two states over
        // three clicks.
        foreach (var (position, angle) in new[] { (new Vector3(228f, 181f, 150.4f), 90), (new Vector3(227.89f, 156.7f, 96.2f), 70), (new Vector3(228f, 181f, 150.4f), 90) })
        {
            Click(4);
            Assert.Equal(position, toggle.camera1.transform.position);
            Assert.Equal(new Vector3(angle, 0, 0), toggle.camera1.transform.eulerAngles);
        }
    }

    [Fact]
    public void TheAchievementPanelStartsHiddenAndEachClickShowsOrHidesIt()
    {
        GameObject panel = null;
        // The panel is active when built, so the check after one frame shows that it is hidden at
        // start.
        Level.Play(() => Level.Button("achievement", 2).AddComponent<ACHIEVevent>().GrElement1 = panel = new GameObject("panel"));
        Engine.Run(1);
        Assert.False(panel.activeSelf);
        Click(2);
        Assert.True(panel.activeSelf);
        Click(2);
        Assert.False(panel.activeSelf);
    }

    [Fact]
    public void WaterPhysicsShowsNothingWhileClicOKIs0AndShowsOnceItIs1()
    {
        physicEnablerJS enabler = null;
        Level.Play(() =>
        {
            enabler = new GameObject("water").AddComponent<physicEnablerJS>();
            enabler.physicPart = new GameObject("physics");
            enabler.physicPart.SetActive(false);
        });
        // The panel must stay hidden for 100 frames, 2 seconds, with clicOK at 0, and then show
        // within 26 frames, 0.52 s, after clicOK is set to 1.
        Engine.Run(100);
        Assert.False(enabler.physicPart.activeSelf);
        enabler.clicOK = 1;
        Engine.Run(26);
        Assert.True(enabler.physicPart.activeSelf);
    }

    [Fact]
    public void TimedEffectsPauseTheExplosionAndDestroyTheirObjectWhenTheirTimeIsUp()
    {
        ParticleSystem explosion = null;
        GameObject u = null;
        Level.Play(() =>
        {
            var pause = new GameObject("pause").AddComponent<particlePause>();
            pause.sec = 0.5f;
            pause.explo = explosion = new GameObject("explosion").AddComponent<ParticleSystem>();
            var timer = new GameObject("plane").AddComponent<plane>();
            timer.temps = 1;
            timer.u = u = new GameObject("u");
        });
        // At 0.4 s the 0.5 s pause has not happened yet, and at 0.6 s it has. The object u, with
        // temps 1, must outlive 0.9 s and be gone by 1.1 s.
        Engine.Run(20);
        Assert.False(explosion.isPaused);
        Engine.Run(10);
        Assert.True(explosion.isPaused);
        Engine.Run(15);
        Assert.Contains(u, Engine.objects);
        Engine.Run(10);
        Assert.DoesNotContain(u, Engine.objects);
    }

    [Fact]
    public void KnockOnWoodTurnsAndMovesThenMovesThenRestsThenTurnsAndMovesAgain()
    {
        ClickMoveSequence wood = null;
        Level.Play(() =>
        {
            wood = Level.Button("wood", 0).AddComponent<ClickMoveSequence>();
            (wood.y, wood.x2, wood.z3) = (90, 1, 2);
        });
        Engine.Run(1);
        // Expected after each of four clicks: a turn to 90 with a step to z -1, then a move to x
        // 2, then no change, then a turn to 180 with x back to 1.
        foreach (var (y, x, z) in new[] { (90f, 0f, -1f), (90f, 2f, -1f), (90f, 2f, -1f), (180f, 1f, -1f) })
        {
            // No frame runs between clicks, so each assert sees only what OnMouseDown did. Each
            // click aims at the wood's current x and y, which the camera maps to the same screen
            // point, so it keeps hitting the box as it moves.
            Engine.Click(new Vector2(wood.transform.position.x, wood.transform.position.y));
            Assert.Equal(new Vector3(0, y, 0), wood.transform.eulerAngles);
            Assert.Equal(x, wood.transform.position.x, 3);
            Assert.Equal(z, wood.transform.position.z, 3);
        }
    }

    [Fact]
    public void ExitReloadsTheCurrentLevelAsAtItsStart()
    {
        GameObject panel = null;
        // Level 0 is empty and level 1 is the one under test, so the reload must stay on index 1
        // rather than fall back to 0.
        Engine.Load(() => { }, () =>
        {
            Level.Camera();
            Level.Button("exit", 4).AddComponent<exit>();
            Level.Button("achievement", 2).AddComponent<ACHIEVevent>().GrElement1 = panel = new GameObject("panel");
        });
        Application.LoadLevel(1);
        Engine.Run(1);
        Click(2);
        var before = panel;
        // Exit reruns level 1's builder, which rebinds panel to the new level's object, while the
        // panel shown before is no longer in the scene.
        Click(4);
        Assert.Equal(1, Application.loadedLevel);
        Assert.DoesNotContain(before, Engine.objects);
        Assert.False(panel.activeSelf);
        Click(2);
        Assert.True(panel.activeSelf);
    }

    [Fact]
    public void TheWallsAreHiddenAtStart()
    {
        GameObject walls = null;
        Level.Play(() => new GameObject("start").AddComponent<SelectorStateStart>().murs = walls = new GameObject("walls"));
        Engine.Run(1);
        Assert.False(walls.activeSelf);
    }
}
