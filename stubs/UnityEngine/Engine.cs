// Stand-in for the Unity engine: the host's loop, which only the stand-in has. Engine.Frame runs one
// frame as Unity would (Start where due, FixedUpdate, Update, coroutines, invokes, then destroys and a
// scene load); the scripts' messages are found by name, private and inherited ones included.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        // Unscaled seconds that one frame lasts.
        public const float frameTime = 0.02f;
        const double epsilon = 1e-4;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(MonoBehaviour target, string method, double at)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly List<(Object target, double at)> destroys = new List<(Object, double)>();
        static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
        static double time; // scaled seconds
        static int frameCount;
        internal static string sceneToLoad;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public string name;
            public double at;
            public int frame;
            public bool stopped;
        }

        public static void Frame()
        {
            // What was destroyed between frames (a scene load's duplicates, the host's part) is gone before Start.
            DestroyDue();
            frameCount++;
            // deltaTime is always 0.02 s × timeScale here, whereas Unity measures the real frame
            // time.
            Time.deltaTime = frameTime * Time.timeScale;
            time += Time.deltaTime;
            StartDue();
            // FixedUpdate runs exactly once per frame here whenever time runs. In Unity a frame
            // can run it zero or several times to keep the fixed step.
            if (Time.timeScale > 0) Tick("FixedUpdate");
            StartDue();
            Tick("Update");
            foreach (var routine in routines.ToList())
                if (!routine.stopped && routine.frame <= frameCount && routine.at <= time + epsilon) Step(routine);
            foreach (var invoke in invokes.Where(i => i.at <= time + epsilon).ToList())
            {
                invokes.Remove(invoke);
                if (invoke.target != null) Call(invoke.target, invoke.method);
            }
            Input.keysDown.Clear();
            DestroyDue();
            if (sceneToLoad != null)
            {
                var scene = sceneToLoad;
                sceneToLoad = null;
                // On a scene load, each root not kept is destroyed at once, with no OnDisable or
                // OnDestroy sent.
                foreach (var root in objects.Where(o => o.transform.parent == null && !o.kept).ToList()) DestroyNow(root);
                SceneManager.Loaded(scene);
            }
        }

        static void DestroyDue()
        {
            foreach (var destroy in destroys.Where(d => d.at <= time + epsilon).ToList())
            {
                destroys.Remove(destroy);
                DestroyNow(destroy.target);
            }
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / frameTime); i > 0; i--) Frame();
        }

        // For tests: every object destroyed, time and input as at a new start.
        public static void Reset()
        {
            foreach (var o in objects.ToList()) DestroyNow(o);
            routines.Clear();
            invokes.Clear();
            destroys.Clear();
            sceneToLoad = null;
            SceneManager.activeScene = default;
            time = 0;
            Time.timeScale = 1;
            Input.touches = new Touch[0];
            Input.keysDown.Clear();
            Debug.messages.Clear();
            Application.quitRequested = false;
        }

        static IEnumerable<MonoBehaviour> Behaviours()
            => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.awoken);

        // Start runs once, before the component's first FixedUpdate or Update, while it is enabled.
        static void StartDue()
        {
            List<MonoBehaviour> due;
            while ((due = Behaviours().Where(b => !b.started && b.enabled).ToList()).Count > 0)
                foreach (var behaviour in due.Where(b => b != null && b.gameObject.activeInHierarchy))
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
        }

        static void Tick(string message)
        {
            foreach (var behaviour in Behaviours().Where(b => b.started).ToList())
                if (behaviour != null && behaviour.enabled && behaviour.gameObject.activeInHierarchy) Call(behaviour, message);
        }

        internal static void Awake(Component component)
        {
            component.awoken = true;
            Call(component, "Awake");
            if (component is Behaviour behaviour && behaviour.enabled && component.gameObject.activeInHierarchy) Call(component, "OnEnable");
        }

        internal static void ActiveChanged(GameObject go, bool was)
        {
            bool now = go.activeInHierarchy;
            if (now && !was) Activate(go);
            // Deactivation only stops coroutines here; Unity also calls OnDisable.
            if (was && !now)
                foreach (var routine in routines.Where(r => IsUnder(r.owner.gameObject, go)).ToList()) Stop(routine);
        }

        static void Activate(GameObject go)
        {
            foreach (var component in go.components.ToList())
            {
                if (!component.awoken) Awake(component);
                else if (component is Behaviour behaviour && behaviour.enabled) Call(component, "OnEnable");
            }
            foreach (var child in go.transform.children.ToList())
                if (child.gameObject.active) Activate(child.gameObject);
        }

        static bool IsUnder(GameObject go, GameObject root)
        {
            for (var t = go.transform; t != null; t = t.parent)
                if (t.gameObject == root) return true;
            return false;
        }

        // Calls the method of that name that takes the value (or nothing); false when there is none.
        internal static bool Call(Component target, string name, object value = null, bool withValue = false)
        {
            if (!(target is MonoBehaviour)) return false;
            var method = Find(target.GetType(), name, value, withValue);
            if (method == null) return false;
            try
            {
                method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return true;
        }

        internal static MethodInfo Find(Type type, string name, object value, bool withValue)
        {
            if (!methods.TryGetValue((type, name), out var found))
            {
                var list = new List<MethodInfo>();
                for (var t = type; t != null; t = t.BaseType)
                    list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == name));
                methods[(type, name)] = found = list.ToArray();
            }
            Func<Type, bool> takes = p => value == null ? !p.IsValueType : p.IsInstanceOfType(value);
            return (withValue && value != null ? found.FirstOrDefault(m => m.GetParameters().Length == 1 && takes(m.GetParameters()[0].ParameterType)) : null)
                ?? found.FirstOrDefault(m => m.GetParameters().Length == 0)
                ?? (withValue ? found.FirstOrDefault(m => m.GetParameters().Length == 1 && takes(m.GetParameters()[0].ParameterType)) : null);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body, string name)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.gameObject.name + "' is inactive!");
                return;
            }
            var routine = new Routine { owner = owner, body = body, name = name };
            routines.Add(routine);
            Step(routine);
        }

        // Runs to the next yield: null waits a frame, WaitForSeconds waits scaled time.
        static void Step(Routine routine)
        {
            if (!routine.body.MoveNext() || routine.stopped)
            {
                Stop(routine);
                return;
            }
            routine.frame = frameCount + 1;
            routine.at = routine.body.Current is WaitForSeconds wait ? time + wait.seconds : 0;
        }

        static void Stop(Routine routine)
        {
            routine.stopped = true;
            routines.Remove(routine);
        }

        internal static void StopCoroutines(MonoBehaviour owner, string name)
        {
            foreach (var routine in routines.Where(r => r.owner == owner && (name == null || r.name == name)).ToList()) Stop(routine);
        }

        internal static void Invoke(MonoBehaviour target, string method, float delay) => invokes.Add((target, method, time + delay));

        internal static void CancelInvoke(MonoBehaviour target, string method) => invokes.RemoveAll(i => ReferenceEquals(i.target, target) && i.method == method);

        internal static void Destroy(Object target, float delay)
        {
            if (!(target is null)) destroys.Add((target, time + delay));
        }

        /// <summary>
        /// No OnDisable or OnDestroy message is sent here, unlike Unity, which sends both to
        /// destroyed scripts.
        /// </summary>
        static void DestroyNow(Object target)
        {
            if (target.destroyed || target is Transform) return;
            if (target is GameObject go)
            {
                foreach (var child in go.transform.children.ToList()) DestroyNow(child.gameObject);
                foreach (var component in go.components.ToList()) DestroyNow(component);
                go.transform.Attach(null);
                go.transform.destroyed = true;
                objects.Remove(go);
            }
            else if (target is Component component)
            {
                if (component is MonoBehaviour owner) StopCoroutines(owner, null);
                component.gameObject.components.Remove(component);
            }
            target.destroyed = true;
        }

        // Clones the object with its children and components; references inside the clone point at the clone's own parts.
        internal static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var clone = Copy(source, map);
            clone.name = source.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            foreach (var pair in map)
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, pair.Value, map);
            if (clone.activeInHierarchy) Activate(clone);
            return (T)map[original];
        }

        static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag, active = source.active };
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            foreach (var component in source.components.Where(c => !(c is Transform)))
            {
                var copy = (Component)Activator.CreateInstance(component.GetType());
                copy.gameObject = go;
                go.components.Add(copy);
                map[component] = copy;
            }
            foreach (var child in source.transform.children) Copy(child.gameObject, map).transform.Attach(go.transform);
            return go;
        }

        // As Unity serializes them: a script's public fields, and the stand-in's own state.
        static void CopyFields(Component from, Object to, Dictionary<Object, Object> map)
        {
            for (var t = from.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Private [SerializeField] fields of scripts are skipped here, though Unity
                    // copies them into the clone.
                    if (field.IsInitOnly || !(field.IsPublic || t.Assembly == typeof(Engine).Assembly)) continue;
                    // Reference values that are not an Object, string or array, such as a List<T>,
                    // are not copied here. The clone keeps its own initial value, whereas Unity
                    // copies public serialized lists and classes.
                    var value = field.GetValue(from);
                    if (value is Array array)
                    {
                        var copy = (Array)array.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy.GetValue(i) is Object item && map.TryGetValue(item, out var mapped)) copy.SetValue(mapped, i);
                        field.SetValue(to, copy);
                    }
                    else if (value is Object reference)
                        field.SetValue(to, map.TryGetValue(reference, out var mapped) ? mapped : reference);
                    else if (value == null || value is string || value.GetType().IsValueType)
                        field.SetValue(to, value);
                }
        }
    }
}
