// Stand-in for the Unity engine's player loop (UnityEngine): the host builds a level's objects and
// calls Engine.Step once a frame; Engine.Clear ends the level before the next one is built.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Invocation
        {
            internal MonoBehaviour owner;
            internal string method;
            internal float left, repeat;
        }

        const float Epsilon = 1e-4f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> added = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static int frame;

        /// <summary>
        /// The scene name or index of the last Application.LoadLevel, for the host to load.
        /// </summary>
        public static object requestedLevel;

        public static IEnumerable<GameObject> Objects { get { return objects; } }

        /// <summary>
        /// One frame: Awake then Start for new behaviours, Update, due invokes and coroutines, then
        /// each rigidbody moves.
        /// </summary>
        public static void Step(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.timeSinceLevelLoad += Time.deltaTime;
            MonoBehaviour[] fresh = added.ToArray();
            added.Clear();
            foreach (MonoBehaviour b in fresh.Where(b => b))
                b.Receive("Awake", null);
            foreach (MonoBehaviour b in fresh.Where(b => b))
                b.Receive("Start", null);
            foreach (MonoBehaviour b in Live<MonoBehaviour>())
                if (b && b.enabled && b.gameObject.activeInHierarchy)
                    b.Receive("Update", null);

            foreach (Invocation i in invokes.ToArray())
            {
                i.left -= Time.deltaTime;
                if (!i.owner)
                    invokes.Remove(i);
                else if (i.left <= Epsilon)
                {
                    if (i.repeat > 0f)
                        i.left += i.repeat;
                    else
                        invokes.Remove(i);
                    i.owner.Receive(i.method, null);
                }
            }

            foreach (Coroutine c in routines.ToArray())
            {
                if (c.frame == frame || !routines.Contains(c))
                    continue;
                c.wait -= Time.deltaTime;
                if (!c.owner || (c.wait <= Epsilon && !c.Advance()))
                    routines.Remove(c);
            }

            foreach (Rigidbody r in Live<Rigidbody>())
                r.Move(Time.deltaTime);
        }

        static T[] Live<T>()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<T>()).ToArray();
        }

        /// <summary>
        /// Destroys every object and its pending calls; the level clock starts again.
        /// </summary>
        public static void Clear()
        {
            foreach (GameObject o in objects.ToArray())
                Object.Destroy(o);
            added.Clear();
            routines.Clear();
            invokes.Clear();
            Time.timeSinceLevelLoad = 0f;
        }
    }
}
