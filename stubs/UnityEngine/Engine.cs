// Stand-in for the Unity engine (not the engine itself): the life cycle of objects and scripts as
// Unity runs it, frame by frame, with coroutines, invokes and delayed destroys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal class Invoke
        {
            internal MonoBehaviour owner;
            internal string method;
            internal float next, rate;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<Invoke> invokes = new List<Invoke>();
        internal static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
        // Work that waits for a later frame (a store's answer, a scene load); done when it returns true.
        internal static readonly List<Func<bool>> tasks = new List<Func<bool>>();
        // While a scene is built, nothing wakes until all of it stands.
        internal static bool loading;
        private static int phase;

        internal static IEnumerable<GameObject> Tree(GameObject root)
        {
            yield return root;
            foreach (Transform child in root.transform.children.ToArray())
                foreach (GameObject g in Tree(child.gameObject))
                    yield return g;
        }

        internal static Object[] Find(Type type)
        {
            return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
        }

        // Calls a script's method by name, public or not, as Unity calls its messages; an exception is logged.
        internal static object Send(object target, string methodName, object value = null)
        {
            MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
                return null;
            try
            {
                return method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        // Awake, OnEnable and OnDisable for whatever in the hierarchy has come alive or gone since.
        internal static void Refresh(GameObject root)
        {
            if (loading)
                return;
            foreach (GameObject g in Tree(root).ToArray())
            {
                bool active = g.activeInHierarchy;
                foreach (Component c in g.components.ToArray())
                {
                    if (active && !c.awoken && !c.destroyed)
                    {
                        c.awoken = true;
                        Send(c, "Awake");
                    }
                    if (c is Behaviour b && !b.destroyed && b.enableCalled != (active && b.enabled && b.awoken))
                    {
                        b.enableCalled = !b.enableCalled;
                        Send(b, b.enableCalled ? "OnEnable" : "OnDisable");
                    }
                }
            }
        }

        internal static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            // Only fields that hold an object themselves are remapped below; Unity also remaps
            // objects held in serialized arrays and lists.
            GameObject copy = Copy(source, copies);
            // References inside the hierarchy point at the copies.
            foreach (Component c in copies.Values.OfType<Component>())
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object o && copies.TryGetValue(o, out Object mapped))
                            f.SetValue(c, mapped);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Refresh(copy);
            return (T)copies[original];
        }

        private static GameObject Copy(GameObject source, Dictionary<Object, Object> copies)
        {
            GameObject copy = new GameObject(source.name) { tag = source.tag, active = source.active };
            copy.components.Clear();
            copies[source] = copy;
            foreach (Component c in source.components)
                copies[c] = copy.Attach(c.Copy());
            copy.transform = (Transform)copies[source.transform];
            copy.transform.children = new List<Transform>();
            copy.transform.parentTransform = null;
            foreach (Transform child in source.transform.children)
                Copy(child.gameObject, copies).transform.Attach(copy.transform);
            return copy;
        }

        internal static void Destroy(Object obj, float delay)
        {
            if (obj == null)
                return;
            if (delay > 0)
            {
                doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
                return;
            }
            // With no delay the object is destroyed at once, while Unity waits until the end of
            // the current frame.
            if (obj is GameObject root)
            {
                foreach (GameObject g in Tree(root).ToArray())
                {
                    foreach (Component c in g.components.ToArray())
                        Kill(c);
                    g.destroyed = true;
                    objects.Remove(g);
                }
                root.transform.Attach(null);
            }
            else if (obj is Component component)
            {
                Kill(component);
                component.gameObject.components.Remove(component);
            }
            else
            {
                obj.destroyed = true;
            }
        }

        private static void Kill(Component c)
        {
            if (c is Behaviour b && b.enableCalled)
            {
                b.enableCalled = false;
                Send(b, "OnDisable");
            }
            if (c.awoken)
                Send(c, "OnDestroy");
            c.destroyed = true;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine, name = name };
            routines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, string name)
        {
            foreach (Coroutine c in routines)
                if (ReferenceEquals(c.owner, owner) && (name == null || c.name == name))
                    c.done = true;
        }

        private static void Step(Coroutine c)
        {
            if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy)
            {
                c.done = true;
                return;
            }
            bool more;
            try
            {
                more = c.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            c.done |= !more;
            c.wait = c.routine.Current;
            c.since = Time.time;
            c.phase = phase;
        }

        // Resumes the coroutines that yielded before this phase began and whose wait is over.
        private static void Resume(Func<Coroutine, bool> due)
        {
            int now = ++phase;
            foreach (Coroutine c in routines.ToArray())
                if (!c.done && c.phase < now && due(c))
                    Step(c);
            routines.RemoveAll(c => c.done);
        }

        private static MonoBehaviour[] Live()
        {
            return Find(typeof(MonoBehaviour)).Cast<MonoBehaviour>().ToArray();
        }

        private static void Call(string message, Func<MonoBehaviour, bool> ready)
        {
            foreach (MonoBehaviour b in Live())
                if (!b.destroyed && b.isActiveAndEnabled && ready(b))
                    Send(b, message);
        }

        internal static void Frame()
        {
            // A frame lasts one fixed step of real time.
            Time.time += Time.fixedDeltaTime * Time.timeScale;

            foreach (MonoBehaviour b in Live())
            {
                if (b.destroyed || b.started || !b.isActiveAndEnabled)
                    continue;
                b.started = true;
                if (Send(b, "Start") is IEnumerator routine)
                    StartCoroutine(b, routine, null);
            }

            // FixedUpdate runs exactly once a frame and no LateUpdate is ever sent. Unity may run
            // FixedUpdate several times or not at all, and calls LateUpdate after Update.
            Call("FixedUpdate", b => b.started);
            Resume(c => c.wait is WaitForFixedUpdate);
            Call("Update", b => b.started);

            foreach (Func<bool> task in tasks.ToArray())
                if (task())
                    tasks.Remove(task);
            Resume(c => c.wait == null
                || c.wait is WaitForSeconds w && Time.time >= c.since + w.seconds
                || c.wait is AsyncOperation op && op.isDone
                || c.wait is Coroutine inner && inner.done);
            foreach (Invoke i in invokes.ToArray())
            {
                if (i.owner.destroyed)
                    invokes.Remove(i);
                else if (i.owner.gameObject.activeInHierarchy && Time.time >= i.next)
                {
                    i.next += i.rate;
                    Send(i.owner, i.method);
                }
            }

            Resume(c => c.wait is WaitForEndOfFrame);
            foreach (KeyValuePair<Object, float> d in doomed.ToArray())
                if (Time.time >= d.Value)
                {
                    doomed.Remove(d);
                    Destroy(d.Key, 0);
                }
            Input.Clear();
        }
    }
}
