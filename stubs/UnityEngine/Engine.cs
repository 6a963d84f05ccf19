// A stand-in for the Unity engine's own part, which the host (example/, tests/) drives; it is not Unity.
// Load brings a scene into play; a GameObject that is never loaded nor instantiated is a prefab and never runs.
// Step runs one frame: Start, Update, due Invoke calls, contacts, then destroyed objects leave play.
// Contacts: every collider is a circle of radius 0.5 in x and y, so two touch within 1 unit.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Call
        {
            public MonoBehaviour target;
            public string method;
            public float due, rate;
        }

        internal static readonly List<GameObject> inPlay = new List<GameObject>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        internal static readonly List<Call> invokes = new List<Call>();
        internal static float time;
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        public static void Load(params GameObject[] objects)
        {
            foreach (GameObject g in inPlay.Where(g => !g.kept).ToList())
                Remove(g);
            Play(objects);
        }

        static void Play(params GameObject[] objects)
        {
            inPlay.AddRange(objects);
            foreach (GameObject g in objects)
                Send(g, "Awake");
        }

        /// <summary>
        /// Objects leave play here without any OnDestroy message, whereas Unity sends OnDestroy to
        /// the scripts of an object that is destroyed or unloaded.
        /// </summary>
        static void Remove(GameObject g)
        {
            g.destroyed = true;
            g.components.ForEach(c => c.destroyed = true);
            inPlay.Remove(g);
        }

        internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // The copy takes every field of the original as it stands, private ones included,
            // whereas Unity copies only serialized fields and leaves the others at their initial
            // values.
            GameObject copy = (GameObject)original.Clone();
            copy.components = original.components.Select(c => (Component)c.Clone()).ToList();
            // A copy's fields that point at the original's own components point at the copy's.
            object Map(object v) => v is Component c && c.gameObject == original ? copy.components[original.components.IndexOf(c)] : v;
            foreach (Component c in copy.components)
            {
                c.gameObject = copy;
                foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    object v = f.GetValue(c);
                    if (v is Component[] array)
                    {
                        Component[] mapped = (Component[])array.Clone();
                        for (int i = 0; i < array.Length; i++)
                            mapped[i] = (Component)Map(array[i]);
                        v = mapped;
                    }
                    f.SetValue(c, Map(v));
                }
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Play(copy);
            return copy;
        }

        public static void Step(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            List<MonoBehaviour> scripts = Object.FindObjectsOfType<MonoBehaviour>().Where(m => m.enabled).ToList();
            foreach (MonoBehaviour m in scripts.Where(m => !m.started))
            {
                m.started = true;
                Send(m, "Start");
            }
            scripts.ForEach(m => Send(m, "Update"));
            invokes.RemoveAll(c => c.target.destroyed);
            foreach (Call c in invokes.Where(c => c.due <= time).OrderBy(c => c.due).ToList())
            {
                if (c.rate > 0)
                    c.due += c.rate;
                else
                    invokes.Remove(c);
                Send(c.target, c.method);
            }
            Contacts();
            doomed.ForEach(Remove);
            doomed.Clear();
            Input.mouseButtonsDown[0] = false;
            Input.mouseScrollDelta = Vector2.zero;
        }

        static void Contacts()
        {
            Collider2D[] colliders = Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled).ToArray();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    Vector2 apart = a.transform.position - b.transform.position;
                    if (apart.magnitude >= 1 || Physics2D.ignored.Contains((a.gameObject.layer, b.gameObject.layer)))
                        continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b)))
                        continue;
                    // Only Enter messages are sent, never Stay or Exit, and no Rigidbody2D is
                    // needed; Unity sends all three and reports a contact only where a body takes
                    // part.
                    if (a.isTrigger || b.isTrigger)
                    {
                        Send(a.gameObject, "OnTriggerEnter2D", b);
                        Send(b.gameObject, "OnTriggerEnter2D", a);
                    }
                    else
                    {
                        Send(a.gameObject, "OnCollisionEnter2D", new Collision2D(b.gameObject));
                        Send(b.gameObject, "OnCollisionEnter2D", new Collision2D(a.gameObject));
                    }
                }
            touching = now;
        }

        static void Send(GameObject g, string method, params object[] args) =>
            g.components.OfType<MonoBehaviour>().ToList().ForEach(m => Send(m, method, args));

        // A script's message is called by name, private ones too; what it throws is written out and the frame goes on.
        static void Send(MonoBehaviour m, string method, params object[] args)
        {
            try
            {
                m.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(m, args);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }
    }
}
