// Stands in for Unity's player loop: the live objects, script messages (Awake, OnEnable, Start, Update, OnDisable,
// OnDestroy, called by reflection), coroutines and the end-of-frame destroys. The host and the tests drive it:
// RunFrame runs one frame, Reset destroys everything and clears the engine's state for a fresh scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal static readonly List<GameObject> liveObjects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object target, float time)> pendingDestroys = new List<(Object, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>The GameObjects in the scene (not prefab assets), in creation order.</summary>
        public static IReadOnlyList<GameObject> GameObjects => liveObjects;

        /// <summary>One frame: input, Start for new behaviours, Update, coroutines (web responses included), destroys (before rendering, as in Unity), end-of-frame waits.</summary>
        public static void RunFrame()
        {
            Time.NextFrame();
            Input.NextFrame();
            foreach (var mb in behaviours.ToArray())
                if (!mb.started && !mb.destroyed && mb.isActiveAndEnabled) { mb.started = true; Call(mb, "Start"); }
            // Only Start and Update are sent each frame; Unity also sends FixedUpdate and
            // LateUpdate, which no script receives under this loop.
            foreach (var mb in behaviours.ToArray())
                if (mb.started && !mb.destroyed && mb.isActiveAndEnabled) Call(mb, "Update");
            ResumeCoroutines(false);
            foreach (var d in pendingDestroys.Where(d => d.time <= Time.time).ToList())
            {
                pendingDestroys.Remove(d);
                DestroyNow(d.target);
            }
            ResumeCoroutines(true);
        }

        /// <summary>Destroys every object and clears all engine state (objects, coroutines, input, time, resources).</summary>
        public static void Reset()
        {
            foreach (var g in liveObjects.Where(g => g.transform.parentTransform == null).ToList()) DestroyNow(g);
            liveObjects.Clear(); behaviours.Clear(); coroutines.Clear(); pendingDestroys.Clear();
            Input.Reset(); Time.Reset(); Resources.Reset();
        }

        internal static void ScheduleDestroy(Object o, float delay) => pendingDestroys.Add((o, Time.time + delay));

        internal static void DestroyNow(Object o)
        {
            if (o is null || o.destroyed) return;
            if (o is GameObject g)
            {
                if (g.activeInHierarchy) ActivationChanged(g, false);
                var all = Subtree(g, false);
                foreach (var mb in all.SelectMany(x => x.components).OfType<MonoBehaviour>().ToList()) { StopAllCoroutines(mb); if (mb.awoken) Call(mb, "OnDestroy"); }
                g.transform.parentTransform?.children.Remove(g.transform);
                g.transform.parentTransform = null;
                foreach (var x in all)
                {
                    x.destroyed = true;
                    liveObjects.Remove(x);
                    foreach (var c in x.components) { c.destroyed = true; if (c is MonoBehaviour m) behaviours.Remove(m); }
                }
            }
            else if (o is Component c && !(c is Transform))
            {
                if (c is MonoBehaviour mb)
                {
                    if (mb.onEnableCalled) { mb.onEnableCalled = false; Call(mb, "OnDisable"); }
                    StopAllCoroutines(mb);
                    if (mb.awoken) Call(mb, "OnDestroy");
                    behaviours.Remove(mb);
                }
                c.go?.components.Remove(c);
                c.destroyed = true;
            }
            else if (!(o is Component)) o.destroyed = true;
        }

        // g and its descendants; with activeOnly, only those active in the hierarchy.
        static List<GameObject> Subtree(GameObject g, bool activeOnly)
        {
            var list = new List<GameObject>();
            void Walk(GameObject x)
            {
                if (activeOnly && !x.activeInHierarchy) return;
                list.Add(x);
                foreach (var t in x.transform.children) Walk(t.gameObject);
            }
            Walk(g);
            return list;
        }

        internal static void ActivationChanged(GameObject g, bool nowActive)
        {
            if (nowActive)
            {
                foreach (var x in Subtree(g, true))
                    foreach (var mb in x.components.OfType<MonoBehaviour>().ToList()) if (x.activeInHierarchy) Wake(mb);
            }
            else
            {
                var all = new List<GameObject>();
                void Walk(GameObject x) { all.Add(x); foreach (var t in x.transform.children) if (t.gameObject.active) Walk(t.gameObject); }
                Walk(g);
                foreach (var mb in all.SelectMany(x => x.components).OfType<MonoBehaviour>().ToList())
                {
                    StopAllCoroutines(mb);
                    if (mb.onEnableCalled) { mb.onEnableCalled = false; Call(mb, "OnDisable"); }
                }
            }
        }

        internal static void EnabledChanged(MonoBehaviour mb)
        {
            if (mb.enabled) Wake(mb);
            else if (mb.onEnableCalled) { mb.onEnableCalled = false; Call(mb, "OnDisable"); }
        }

        // Awake (once) and OnEnable for a behaviour that has come into an active hierarchy.
        internal static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken) { mb.awoken = true; behaviours.Add(mb); Call(mb, "Awake"); }
            if (mb.enabled && !mb.onEnableCalled && !mb.destroyed && mb.go.activeInHierarchy) { mb.onEnableCalled = true; Call(mb, "OnEnable"); }
        }

        // Calls a script's message method (public or private, the most derived one), logging what it throws.
        internal static void Call(MonoBehaviour mb, string name)
        {
            var type = mb.GetType();
            if (!methods.TryGetValue((type, name), out var m))
            {
                for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[(type, name)] = m;
            }
            if (m == null) return;
            try
            {
                if (m.Invoke(mb, null) is IEnumerator routine) StartCoroutine(mb, routine);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (!mb.go.activeInHierarchy)
            {
                Debug.LogError($"Coroutine couldn't be started because the the game object '{mb.name}' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = mb, routine = routine };
            co.stack.Push(routine);
            coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutine(MonoBehaviour mb, object routine)
        {
            var co = routine as Coroutine ?? coroutines.FirstOrDefault(c => c.owner == (object)mb && c.routine == routine);
            if (co != null && co.owner == (object)mb) Finish(co);
        }

        internal static void StopAllCoroutines(MonoBehaviour mb) { foreach (var co in coroutines.Where(c => c.owner == (object)mb).ToList()) Finish(co); }

        static void Finish(Coroutine co) { co.done = true; coroutines.Remove(co); }

        // Runs a coroutine up to its next yield; a yielded IEnumerator runs nested, right away.
        static void Step(Coroutine co)
        {
            try
            {
                while (!co.done)
                {
                    var top = co.stack.Peek();
                    if (!top.MoveNext())
                    {
                        co.stack.Pop();
                        if (co.stack.Count == 0) Finish(co);
                        continue;
                    }
                    if (co.done) return;
                    if (top.Current is IEnumerator nested) { co.stack.Push(nested); continue; }
                    co.wait = top.Current;
                    co.waitFrame = Time.frameCount;
                    if (co.wait is WaitForSeconds w) co.until = Time.time + w.seconds;
                    return;
                }
            }
            catch (Exception e) { Debug.LogException(e); Finish(co); }
        }

        static void ResumeCoroutines(bool endOfFrame)
        {
            foreach (var co in coroutines.ToArray())
                if (!co.done && !co.owner.destroyed && Ready(co, endOfFrame)) Step(co);
        }

        static bool Ready(Coroutine co, bool endOfFrame)
        {
            if (co.wait is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame || co.waitFrame >= Time.frameCount) return false;
            switch (co.wait)
            {
                // Time.time here counts real seconds that ignore timeScale, so this wait is
                // unscaled, whereas Unity's WaitForSeconds waits in scaled time.
                case WaitForSeconds _: return Time.time >= co.until;
                case Coroutine other: return other.done;
                case AsyncOperation op: return op.isDone;
                default: return true;
            }
        }
    }
}
