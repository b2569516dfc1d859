// Stand-in for the Unity engine's player loop, which Unity runs itself and which does not exist
// outside it. Engine.Step and Engine.Reset are this stand-in's own calls: Step plays one frame
// (triggers, Start, Update, coroutines, LateUpdate, due destroys), Reset clears the scene, time and
// statics. The rest is the engine's part: the serializer's filling and copying of fields, waking
// and enabling behaviours, sphere triggers, coroutines and delayed Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using UnityEngine.Events;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(Object obj, double due)> destroys = new List<(Object, double)>();
        static readonly List<Routine> routines = new List<Routine>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string, int), MethodInfo> messages = new Dictionary<(Type, string, int), MethodInfo>();
        internal static double time;
        internal static float deltaTime;
        static int frame;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double resumeAt;
            public int yieldFrame;
            public bool done;
        }

        /// <summary>Plays one frame of deltaTime seconds.</summary>
        public static void Step(float deltaTime)
        {
            Engine.deltaTime = deltaTime;
            time += deltaTime;
            frame++;
            FindTriggers();
            foreach (var b in Running())
                if (!b.started && Runs(b)) { b.started = true; Send(b, "Start"); }
            foreach (var b in Running())
                if (b.started && Runs(b)) Send(b, "Update");
            foreach (var r in routines.ToList())
                if (!r.done && frame > r.yieldFrame && time >= r.resumeAt) Advance(r);
            routines.RemoveAll(r => r.done);
            foreach (var b in Running())
                if (b.started && Runs(b)) Send(b, "LateUpdate");
            foreach (var d in destroys.Where(d => d.due <= time).ToList())
            {
                destroys.Remove(d);
                DestroyNow(d.obj);
            }
        }

        /// <summary>Clears the scene, time and statics for the next test.</summary>
        public static void Reset()
        {
            foreach (var g in objects)
            {
                g.destroyed = true;
                foreach (var c in g.components) c.destroyed = true;
            }
            objects.Clear();
            destroys.Clear();
            routines.Clear();
            touching.Clear();
            time = 0;
            deltaTime = 0;
            frame = 0;
            Application.platform = RuntimePlatform.LinuxPlayer;
            RenderSettings.fog = false;
            AudioSource.played.Clear();
            AutoQuality.instance = null;
            I2.Loc.LocalizationManager.CurrentLanguage = "English";
        }

        static List<MonoBehaviour> Running() => objects.Where(g => g.activeInHierarchy)
            .SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        static bool Runs(MonoBehaviour b) => b && b.enabled && b.gameObject.activeInHierarchy;

        internal static MethodInfo FindMessage(Type type, string name, int parameters)
        {
            if (messages.TryGetValue((type, name, parameters), out var found)) return found;
            for (var t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
            return messages[(type, name, parameters)] = found;
        }

        internal static void Send(MonoBehaviour b, string name, params object[] args)
        {
            var method = FindMessage(b.GetType(), name, args.Length);
            if (method == null) return;
            // An exception thrown by a message is rethrown and ends the Step. Unity logs it and
            // goes on with the other scripts.
            try
            {
                var result = method.Invoke(b, args);
                if (result is IEnumerator routine) StartCoroutine(b, routine);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        internal static void Wake(MonoBehaviour b)
        {
            if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
            if (b.enabled && b.gameObject.activeInHierarchy) Send(b, "OnEnable");
        }

        static void Sleep(MonoBehaviour b)
        {
            if (b.enabled && b.awoken) Send(b, "OnDisable");
            StopCoroutines(b);
        }

        /// <summary>Sends Awake, OnEnable or OnDisable where an object's activity in the hierarchy changed.</summary>
        internal static void RefreshActivity(GameObject g)
        {
            bool now = g.activeInHierarchy;
            if (now != g.wasActive)
            {
                g.wasActive = now;
                foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
                {
                    if (now) Wake(b);
                    else Sleep(b);
                }
            }
            foreach (var child in g.transform.children.ToList()) RefreshActivity(child.gameObject);
        }

        // Triggers: every enabled collider on an active object is a sphere at its position.
        static void FindTriggers()
        {
            var colliders = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>())
                .Where(c => c.enabled && !c.destroyed).ToList();
            var now = new HashSet<(Collider, Collider)>();
            var events = new List<(string, Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // No Rigidbody is needed here. Unity sends trigger messages only when at least
                    // one of the two colliders has a Rigidbody.
                    if ((!a.isTrigger && !b.isTrigger) || a.gameObject == b.gameObject) continue;
                    if (Vector3.Distance(a.transform.position, b.transform.position) > Radius(a) + Radius(b)) continue;
                    var pair = touching.Contains((b, a)) ? (b, a) : (a, b);
                    now.Add(pair);
                    events.Add((touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter", pair.Item1, pair.Item2));
                }
            foreach (var pair in touching)
                if (!now.Contains(pair) && Alive(pair.Item1) && Alive(pair.Item2))
                    events.Add(("OnTriggerExit", pair.Item1, pair.Item2));
            touching = now;
            foreach (var (message, a, b) in events)
            {
                SendToObject(a.gameObject, message, b);
                SendToObject(b.gameObject, message, a);
            }
        }

        static float Radius(Collider c) => c is SphereCollider sphere ? sphere.radius : 0f;
        static bool Alive(Collider c) => c && c.enabled && c.gameObject.activeInHierarchy;

        static void SendToObject(GameObject g, string message, Collider other)
        {
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
                if (b) Send(b, message, other);
        }

        // Coroutines: run at once up to the first yield, then resumed after Update.
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Advance(routine);
            return new Coroutine();
        }

        static void Advance(Routine r)
        {
            if (!r.body.MoveNext()) { r.done = true; return; }
            r.yieldFrame = frame;
            // Any yield other than WaitForSeconds waits one frame here. In Unity, yielding a
            // Coroutine or another IEnumerator waits until that one has finished.
            r.resumeAt = r.body.Current is WaitForSeconds wait ? time + wait.seconds : 0;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (var r in routines)
                if (r.owner == (object)owner) r.done = true;
        }

        // Destroy: at the end of the frame, or once t seconds of game time have passed.
        internal static void Destroy(Object obj, float t) => destroys.Add((obj, time + t));

        static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject g)
            {
                foreach (var child in g.transform.children.ToList()) DestroyNow(child.gameObject);
                foreach (var c in g.components.ToList()) DestroyNow(c);
                g.transform.parent?.children.Remove(g.transform);
                objects.Remove(g);
            }
            else if (obj is Component c)
            {
                // No OnDestroy is sent here, while Unity calls it on each awoken script being
                // destroyed.
                if (c is MonoBehaviour b && b.gameObject.activeInHierarchy) Sleep(b);
                if (!(c is Transform)) c.gameObject.components.Remove(c);
            }
            obj.destroyed = true;
        }

        // The serializer: fields that Unity keeps are public or [SerializeField], and not [NonSerialized].
        static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (var t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField))))
                        yield return f;
        }

        static bool IsSerializableClass(Type t) => t.IsClass && t != typeof(string) && !typeof(Object).IsAssignableFrom(t)
            && !typeof(Delegate).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false);

        /// <summary>Gives every null list, array, UnityEvent and [Serializable] field a new empty value.</summary>
        internal static void Fill(object target, int depth)
        {
            if (depth > 7) return;
            foreach (var f in SerializedFields(target.GetType()))
            {
                var value = f.GetValue(target);
                var t = f.FieldType;
                if (value == null)
                {
                    if (t.IsArray) value = Array.CreateInstance(t.GetElementType(), 0);
                    else if ((t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) || typeof(UnityEventBase).IsAssignableFrom(t) || IsSerializableClass(t))
                        value = Activator.CreateInstance(t, true);
                    else continue;
                    f.SetValue(target, value);
                }
                if (IsSerializableClass(value.GetType())) Fill(value, depth + 1);
            }
        }

        internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            var copy = CopyTree(original, null, map);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var pair in map.ToList())
                if (pair.Key is Component source && !(source is Transform))
                {
                    foreach (var f in SerializedFields(source.GetType())) f.SetValue(pair.Value, Clone(f.GetValue(source), map));
                    Fill(pair.Value, 0);
                }
            foreach (var pair in map)
                if (pair.Key is GameObject g) ((GameObject)pair.Value).activeSelfField = g.activeSelfField;
            RefreshActivity(copy);
            return copy;
        }

        static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject(original.name) { tag = original.tag, layer = original.layer, activeSelfField = false, wasActive = false };
            map[original] = g;
            map[original.transform] = g.transform;
            if (parent != null)
            {
                g.transform.parent = parent;
                g.transform.localPosition = original.transform.localPosition;
                g.transform.localRotation = original.transform.localRotation;
            }
            foreach (var c in original.components)
                if (!(c is Transform))
                {
                    var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                    copy.m_GameObject = g;
                    g.components.Add(copy);
                    map[c] = copy;
                }
            foreach (var child in original.transform.children) CopyTree(child.gameObject, g.transform, map);
            return g;
        }

        /// <summary>Copies a field's value: engine objects are kept (or point at their copy), the rest is copied deep.</summary>
        static object Clone(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case null:
                    return null;
                case Object o:
                    return map.TryGetValue(o, out var copy) ? copy : o;
                case UnityEventBase _:
                    return Activator.CreateInstance(value.GetType());
                case Array array:
                    var newArray = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                    for (int i = 0; i < array.Length; i++) newArray.SetValue(Clone(array.GetValue(i), map), i);
                    return newArray;
                case IList list:
                    var newList = (IList)Activator.CreateInstance(list.GetType());
                    foreach (var item in list) newList.Add(Clone(item, map));
                    return newList;
            }
            if (!IsSerializableClass(value.GetType())) return value;
            var clone = RuntimeHelpers.GetUninitializedObject(value.GetType());
            foreach (var f in SerializedFields(value.GetType())) f.SetValue(clone, Clone(f.GetValue(value), map));
            return clone;
        }
    }
}
