// Stand-in for the Unity engine's part (frames, Start and Update, coroutines, touches, clicks, physics, levels); not Unity.
// A host (a test or the example) plays a level through Engine's own calls: Load, Prefab, Run, Press, Lift, Click.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        public static double time;
        internal static int frame;
        internal static List<Action> levels = new List<Action>();
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Vector2> touches = new List<Vector2>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static readonly List<Routine> routines = new List<Routine>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public double at;
            public int frame;
        }

        public static IReadOnlyList<GameObject> objects => scene;

        // Registers the levels' builders and loads the first, with time at zero and no touch held.
        public static void Load(params Action[] builders)
        {
            levels = builders.ToList();
            time = 0;
            frame = 0;
            touches.Clear();
            Application.LoadLevel(0);
        }

        // An object kept out of the scene, for Instantiate to copy.
        public static GameObject Prefab(string name)
        {
            var prefab = new GameObject(name);
            scene.Remove(prefab);
            return prefab;
        }

        public static void Press(Vector2 point) => touches.Add(point);

        public static void Lift(Vector2 point) => touches.Remove(point);

        public static void Click(Vector2 point)
        {
            if (Physics.Raycast(Camera.main.ScreenPointToRay(point), out var hit)) hit.collider.gameObject.SendMessage("OnMouseDown");
        }

        public static void Run(int frames = 1, float seconds = 0.02f)
        {
            for (; frames > 0; frames--)
            {
                frame++;
                time += seconds;
                foreach (var behaviour in Live()) if (started.Add(behaviour)) behaviour.Call("Start");
                // Physics moves here once per frame, by the frame's seconds. Unity instead steps
                // physics on its own fixed timestep.
                Physics.Step(seconds);
                foreach (var behaviour in Live()) if (started.Contains(behaviour)) behaviour.Call("Update");
                foreach (var routine in routines.ToArray()) if (frame > routine.frame && time >= routine.at) Step(routine);
            }
        }

        static IEnumerable<MonoBehaviour> Live() => scene.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray()).Where(b => b.live);

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator steps)
        {
            var routine = new Routine { owner = owner, steps = steps };
            routines.Add(routine);
            Step(routine);
        }

        // Runs a coroutine to its next yield; it waits the seconds of a WaitForSeconds, else a frame.
        static void Step(Routine routine)
        {
            // Only removing the owner's object ends a coroutine in this stub. In Unity,
            // deactivating that object also stops its coroutines.
            if (!scene.Contains(routine.owner.gameObject) || !routine.steps.MoveNext())
            {
                routines.Remove(routine);
                return;
            }

            var wait = routine.steps.Current as WaitForSeconds;
            routine.frame = wait == null ? frame : 0;
            routine.at = time + (wait?.seconds ?? 0);
        }

        internal static void Clear()
        {
            scene.Clear();
            started.Clear();
            routines.Clear();
            Physics.contacts.Clear();
        }
    }

    public static class Physics
    {
        internal static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        static IEnumerable<Collider> Colliders() => Engine.scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<Collider>()).ToArray();

        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default(RaycastHit);
            var nearest = float.PositiveInfinity;
            foreach (var collider in Colliders())
            {
                var distance = Distance(ray, collider);
                if (distance < nearest)
                {
                    nearest = distance;
                    hitInfo.collider = collider;
                }
            }

            return hitInfo.collider != null;
        }

        // How far along the ray it enters the collider's box; infinity where it misses.
        static float Distance(Ray ray, Collider collider)
        {
            // Because near starts at 0, a ray whose origin is inside a box hits it at distance 0.
            // Unity's Raycast skips colliders that contain its origin.
            float near = 0, far = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                float origin = ray.origin[i] - collider.transform.position[i], direction = ray.direction[i], half = collider.size[i] / 2;
                if (direction == 0)
                {
                    if (Math.Abs(origin) > half) return float.PositiveInfinity;
                    continue;
                }

                float enter = (-half - origin) / direction, leave = (half - origin) / direction;
                near = Math.Max(near, Math.Min(enter, leave));
                far = Math.Min(far, Math.Max(enter, leave));
            }

            return near <= far ? near : float.PositiveInfinity;
        }

        static bool Overlap(Collider a, Collider b)
        {
            for (int i = 0; i < 3; i++)
                if (Math.Abs(a.transform.position[i] - b.transform.position[i]) >= (a.size[i] + b.size[i]) / 2) return false;
            return true;
        }

        // Moves each rigidbody by its velocity; a new overlap sends OnCollisionEnter to both objects.
        internal static void Step(float seconds)
        {
            var touching = new HashSet<(Collider, Collider)>();
            foreach (var body in Engine.scene.Where(g => g.activeSelf).Select(g => g.GetComponent<Rigidbody>()).Where(b => b != null).ToArray())
            {
                // No gravity or drag is applied here, whereas Unity's rigidbodies fall under
                // gravity by default.
                body.transform.position += body.velocity * seconds;
                var own = body.GetComponent<Collider>();
                if (own == null) continue;
                foreach (var other in Colliders().Where(c => c != own && Overlap(own, c)))
                    if (touching.Add((own, other)) && !contacts.Contains((own, other)))
                    {
                        // The message carries no Collision argument, so only a parameterless
                        // OnCollisionEnter is reached. Unity passes a Collision to a handler that
                        // takes one.
                        own.gameObject.SendMessage("OnCollisionEnter");
                        other.gameObject.SendMessage("OnCollisionEnter");
                    }
            }

            contacts = touching;
        }
    }

    public static class Input
    {
        public static int touchCount => Engine.touches.Count;

        public static Touch GetTouch(int index) => new Touch { position = Engine.touches[index] };
    }

    public static class Application
    {
        public static int loadedLevel { get; private set; }

        // Empties the scene and builds the level registered at that index.
        public static void LoadLevel(int index)
        {
            Engine.Clear();
            loadedLevel = index;
            Engine.levels[index]();
        }
    }
}
