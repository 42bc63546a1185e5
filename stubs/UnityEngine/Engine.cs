// Stand-in for Unity's player loop: runs the loaded scene's frames and prints it in place of a renderer.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        public static Action<int> Build;
        public static List<GameObject> Objects = new List<GameObject>();
        public static HashSet<string> Keys = new HashSet<string>();

        internal static List<GameObject> destroyed = new List<GameObject>();
        internal static List<Invocation> invocations = new List<Invocation>();
        internal static int frame;
        internal static int next = -1;
        static int scene;
        static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();

        public static void Load(int sceneBuildIndex)
        {
            Objects.Clear();
            started.Clear();
            touching.Clear();
            invocations.Clear();
            scene = sceneBuildIndex;
            Build(sceneBuildIndex);
        }

        /// <summary>
        /// Runs exactly one FixedUpdate and one Update per script each frame at a fixed 0.02 s
        /// step, where Unity may run FixedUpdate zero or several times per frame. A scene requested
        /// with LoadScene is built only after this frame's Update, invocations and removals.
        /// </summary>
        public static void Frame()
        {
            Each("Start");
            Each("FixedUpdate");
            Step();
            Each("Update");
            frame++;
            foreach (Invocation invocation in invocations.ToArray())
            {
                if (invocation.due <= frame)
                {
                    invocation.due += invocation.every;
                    Send(invocation.behaviour, invocation.method);
                }
            }
            foreach (GameObject gameObject in destroyed)
            {
                Objects.Remove(gameObject);
            }
            destroyed.Clear();
            if (next >= 0)
            {
                int sceneBuildIndex = next;
                next = -1;
                Load(sceneBuildIndex);
            }
        }

        public static void Render()
        {
            Console.WriteLine("scene " + scene);
            foreach (GameObject gameObject in Objects)
            {
                if (!gameObject.activeSelf)
                {
                    continue;
                }
                Transform transform = gameObject.transform;
                string line = string.Format(CultureInfo.InvariantCulture, "  {0} ({1:0.##}, {2:0.##})", gameObject.name, transform.position.x, transform.position.y);
                if (transform.localScale.x < 0)
                {
                    line += " flipped";
                }
                SpriteRenderer renderer = gameObject.GetComponent<SpriteRenderer>();
                if (renderer != null && renderer.sprite != null)
                {
                    line += " " + renderer.sprite.name;
                }
                Text text = gameObject.GetComponent<Text>();
                if (text != null)
                {
                    line += " \"" + text.text + "\"";
                }
                Console.WriteLine(line);
            }
        }

        static void Each(string message)
        {
            foreach (GameObject gameObject in Objects.ToArray())
            {
                SendAll(gameObject, message);
            }
        }

        static void SendAll(GameObject gameObject, string message, params object[] args)
        {
            foreach (Component component in gameObject.components.ToArray())
            {
                if (gameObject.activeSelf && component is MonoBehaviour behaviour)
                {
                    Send(behaviour, message, args);
                }
            }
        }

        static void Send(MonoBehaviour behaviour, string message, params object[] args)
        {
            if (started.Add(behaviour))
            {
                Call(behaviour, "Start");
            }
            if (message != "Start")
            {
                Call(behaviour, message, args);
            }
        }

        static void Call(MonoBehaviour behaviour, string method, params object[] args)
        {
            MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (info != null)
            {
                info.Invoke(behaviour, args);
            }
        }

        /// <summary>
        /// Bodies count as touching when their centres are under 1 unit apart, whatever their shape
        /// and without any Collider2D, unlike Unity. OnCollisionEnter2D fires once per contact and
        /// fires again only after the pair has been 1 or more apart.
        /// </summary>
        static void Step()
        {
            List<GameObject> bodies = Objects.FindAll(o => o.activeSelf && o.GetComponent<Rigidbody2D>() != null);
            foreach (GameObject body in bodies)
            {
                Vector2 velocity = body.GetComponent<Rigidbody2D>().velocity;
                body.transform.position.x += velocity.x * Time.deltaTime;
                body.transform.position.y += velocity.y * Time.deltaTime;
            }
            for (int i = 0; i < bodies.Count; i++)
            {
                for (int j = i + 1; j < bodies.Count; j++)
                {
                    GameObject a = bodies[i];
                    GameObject b = bodies[j];
                    if (Vector3.Distance(a.transform.position, b.transform.position) >= 1)
                    {
                        touching.Remove((a, b));
                    }
                    else if (touching.Add((a, b)))
                    {
                        SendAll(a, "OnCollisionEnter2D", new Collision2D { gameObject = b });
                        SendAll(b, "OnCollisionEnter2D", new Collision2D { gameObject = a });
                    }
                }
            }
        }
    }

    class Invocation
    {
        public MonoBehaviour behaviour;
        public string method;
        public int due;
        public int every;
    }
}
