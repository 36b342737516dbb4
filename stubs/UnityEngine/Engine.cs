// Stand-in for the Unity engine: the frame loop and scene loading. The host calls Engine.Frame for
// each frame and builds each scene when SceneManager.sceneLoaded tells it one has loaded.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public static float frameTime = 1 / 60f;
        internal static List<Object> destroying = new List<Object>();
        static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        public static void Frame()
        {
            // Every frame lasts exactly frameTime scaled by timeScale, unlike Unity, where
            // deltaTime follows real time.
            Time.deltaTime = frameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            var behaviours = Object.FindObjectsOfType<MonoBehaviour>();
            foreach (var b in behaviours)
                if (b.enabled && started.Add(b))
                    Send(b, "Start");
            foreach (var b in behaviours)
                if (b.enabled)
                    Send(b, "Update");
            // Bodies move after Update, with drag as the only force; Unity steps physics on its
            // fixed step before Update and applies gravity.
            foreach (var r in Object.FindObjectsOfType<Rigidbody2D>())
                if (r.simulated)
                {
                    r.velocity = r.velocity / (1 + Time.deltaTime * r.drag);
                    r.transform.position += (Vector3)(r.velocity * Time.deltaTime);
                }
            var colliders = Object.FindObjectsOfType<Collider2D>();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    var (a, b) = (colliders[i], colliders[j]);
                    // Only OnTriggerEnter2D is sent, and it is sent without a Rigidbody2D on
                    // either side, which Unity requires.
                    if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && a.Overlaps(b) && now.Add((a, b)) && !touching.Contains((a, b)))
                    {
                        SendAll(a.gameObject, "OnTriggerEnter2D", b);
                        SendAll(b.gameObject, "OnTriggerEnter2D", a);
                    }
                }
            touching = now;
            EndOfFrame();
        }

        static void EndOfFrame()
        {
            string load = SceneManager.pending;
            SceneManager.pending = null;
            if (load != null)
                destroying.AddRange(GameObject.all.Where(g => !Root(g).kept));
            foreach (var o in destroying)
                o.destroyed = true;
            destroying.Clear();
            foreach (var g in GameObject.all.Where(Gone).ToList())
            {
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
            }
            GameObject.all.RemoveAll(g => g.destroyed);
            Input.pressed.Clear();
            if (load != null)
                SceneManager.Loaded(load);
        }

        static GameObject Root(GameObject g) => g.transform.parent is Transform p ? Root(p.gameObject) : g;
        static bool Gone(GameObject g) => g.destroyed || g.transform.parent is Transform p && Gone(p.gameObject);

        static void SendAll(GameObject g, string method, params object[] args)
        {
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
                Send(b, method, args);
        }

        // Calls a message method found by name, private ones too; an exception is printed and the
        // frame goes on.
        static void Send(MonoBehaviour b, string method, params object[] args)
        {
            try
            {
                b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        internal static string pending;
        static Scene active;
        public static event Action<Scene> sceneLoaded;

        // Takes effect at the end of the frame.
        public static void LoadScene(string sceneName) => pending = sceneName;
        public static Scene GetActiveScene() => active;

        internal static void Loaded(string sceneName)
        {
            active = new Scene { name = sceneName };
            sceneLoaded?.Invoke(active);
        }
    }
}
