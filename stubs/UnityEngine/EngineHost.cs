// Stand-in for the Unity engine API (UnityEngine): the engine's own player loop (scene building, Awake/Start/Update, coroutines, destroys, triggers), driven by the host program.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(Object obj, double at)> pendingDestroys = new List<(Object, double)>();
        static HashSet<(int, int)> overlapping = new HashSet<(int, int)>();
        internal static bool building, inFrame, inEndScene;
        internal static bool Deferring => inFrame || inEndScene;

        public static Action<string> SceneLoadRequested;
        public static IReadOnlyList<GameObject> Objects => objects;

        internal static void Register(GameObject go) => objects.Add(go);

        public static void BeginScene() { building = true; }

        public static void EndScene()
        {
            building = false;
            inEndScene = true;
            try
            {
                foreach (var go in objects.ToList())
                    if (!go.destroyed && go.activeInHierarchy)
                        foreach (var c in go.comps.ToList()) Wake(c);
            }
            finally { inEndScene = false; }
            FlushDestroys(false);
        }

        /// <summary>
        /// This loop never calls FixedUpdate, unlike Unity's, which runs it at a fixed step before
        /// Update.
        /// </summary>
        public static void Frame(float dt)
        {
            Time.Advance(dt);
            inFrame = true;
            try
            {
                var snap = objects.ToList();
                foreach (var mb in Behaviours(snap))
                    if (mb.awoken && !mb.started && mb.enabledSelf && !mb.destroyed && mb.go.activeInHierarchy) { mb.started = true; Call(mb, "Start"); }
                foreach (var mb in Behaviours(snap))
                    if (mb.started && mb.enabledSelf && !mb.destroyed && mb.go.activeInHierarchy) Call(mb, "Update");
                foreach (var mb in Behaviours(snap))
                {
                    if (mb.destroyed || mb.invokes.Count == 0 || !mb.go.activeInHierarchy) continue;
                    foreach (var inv in mb.invokes.ToList())
                    {
                        if (inv.at > Time.timeAsDouble || mb.destroyed) continue;
                        mb.invokes.Remove(inv);
                        if (inv.repeat > 0) mb.invokes.Add((inv.method, inv.at + inv.repeat, inv.repeat));
                        Call(mb, inv.method);
                    }
                }
                foreach (var mb in Behaviours(snap))
                {
                    foreach (var co in mb.coroutines.ToList())
                    {
                        if (mb.destroyed || !mb.go.activeInHierarchy) { co.done = true; mb.coroutines.Clear(); break; }
                        if (!co.done && co.Ready()) co.Step();
                        if (co.done) mb.coroutines.Remove(co);
                    }
                }
                DG.Tweening.DOTween.Step(Time.deltaTime);
                // Triggers here run after Update and coroutines, not in Unity's physics step
                // before Update. Any two overlapping enabled colliders on different objects count,
                // without Unity's need for isTrigger or a Rigidbody2D.
                Triggers();
                foreach (var mb in Behaviours(snap))
                    if (mb.started && mb.enabledSelf && !mb.destroyed && mb.go.activeInHierarchy) Call(mb, "LateUpdate");
            }
            finally { inFrame = false; }
            FlushDestroys(true);
            Input.EndFrame();
        }

        public static void Broadcast(string method, params object[] args)
        {
            foreach (var mb in Behaviours(objects.ToList())) if (!mb.destroyed) Call(mb, method, args);
        }

        public static void Clear()
        {
            foreach (var go in objects.Where(g => g.transform.parent == null).ToList())
                if (!go.destroyed) DestroyNow(go);
            objects.Clear();
            pendingDestroys.Clear();
            overlapping.Clear();
            DG.Tweening.DOTween.KillAll();
            building = false;
            Time.timeSinceLevelLoadD = 0;
            Input.EndFrame();
        }

        public static GameObject Find(string path)
        {
            var parts = path.Split('/');
            GameObject Walk(IEnumerable<GameObject> level, int i)
            {
                foreach (var g in level)
                {
                    if (g.destroyed || g.name != parts[i]) continue;
                    if (i == parts.Length - 1) return g;
                    var r = Walk(g.transform.children.Select(c => c.gameObject), i + 1);
                    if (r != null) return r;
                }
                return null;
            }
            return Walk(objects.Where(g => g.transform.parent == null), 0);
        }

        static IEnumerable<MonoBehaviour> Behaviours(List<GameObject> snap)
        {
            foreach (var go in snap)
            {
                if (go.destroyed) continue;
                foreach (var c in go.comps.ToList()) if (c is MonoBehaviour mb) yield return mb;
            }
        }

        internal static void Wake(Component c)
        {
            if (!(c is Behaviour b) || b.awoken || b.destroyed) return;
            b.awoken = true;
            Call(b, "Awake");
            if (b.enabledSelf && !b.destroyed && b.go.activeInHierarchy) Call(b, "OnEnable");
        }

        internal static void WakeTree(GameObject go)
        {
            if (go.destroyed || !go.activeInHierarchy) return;
            foreach (var c in go.comps.ToList()) Wake(c);
            foreach (var ch in go.transform.children.ToList()) WakeTree(ch.gameObject);
        }

        internal static void OnTreeActiveChange(GameObject go, bool active)
        {
            if (!go.activeSelf || go.destroyed) return;
            foreach (var c in go.comps.ToList())
            {
                if (!(c is Behaviour b)) continue;
                if (active)
                {
                    if (!b.awoken) { if (!building) Wake(b); }
                    else if (b.enabledSelf) Call(b, "OnEnable");
                }
                else
                {
                    if (b.awoken && b.enabledSelf) Call(b, "OnDisable");
                    if (b is MonoBehaviour mb) { foreach (var co in mb.coroutines) co.done = true; mb.coroutines.Clear(); }
                }
            }
            foreach (var ch in go.transform.children.ToList()) OnTreeActiveChange(ch.gameObject, active);
        }

        internal static void ScheduleDestroy(Object obj, float delay) => pendingDestroys.Add((obj, Time.timeAsDouble + Math.Max(0f, delay)));

        static void FlushDestroys(bool byTime)
        {
            var due = pendingDestroys.Where(p => !byTime || p.at <= Time.timeAsDouble).ToList();
            foreach (var p in due) { pendingDestroys.Remove(p); if (!p.obj.destroyed) DestroyNow(p.obj); }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                bool active = go.activeInHierarchy;
                var all = go.GetComponentsInChildren<Component>(true);
                foreach (var c in all)
                    if (c is Behaviour b && b.awoken && b.enabledSelf && active && c.go.activeInHierarchy) Call(b, "OnDisable");
                foreach (var c in all)
                    if (c is Behaviour b && b.awoken) Call(b, "OnDestroy");
                var p = go.transform.parent;
                if (p != null) p.children.Remove(go.transform);
                go.transform.parent_ = null;
                foreach (var c in all)
                {
                    c.destroyed = true;
                    c.go.destroyed = true;
                    if (c is MonoBehaviour mb) { foreach (var co in mb.coroutines) co.done = true; mb.coroutines.Clear(); mb.invokes.Clear(); }
                }
                go.destroyed = true;
                objects.RemoveAll(o => o.destroyed);
            }
            else if (obj is Component comp)
            {
                if (comp is Transform || comp.go == null) { Debug.LogError("Destroying the transform component is not allowed."); return; }
                if (comp is Behaviour b && b.awoken)
                {
                    if (b.enabledSelf && comp.go.activeInHierarchy) Call(b, "OnDisable");
                    Call(b, "OnDestroy");
                }
                if (comp is MonoBehaviour mb) { foreach (var co in mb.coroutines) co.done = true; mb.coroutines.Clear(); mb.invokes.Clear(); }
                comp.go.comps.Remove(comp);
                comp.destroyed = true;
            }
            else obj.destroyed = true;
        }

        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        static MethodInfo FindMethod(Type type, string name, int argc)
        {
            var key = (type, name, argc);
            if (methods.TryGetValue(key, out var m)) return m;
            for (var t = type; t != null && t != typeof(MonoBehaviour) && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                     .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argc)
                  ?? (argc == 0 ? null : t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                     .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == 0));
            return methods[key] = m;
        }

        internal static bool Call(Component target, string method, params object[] args)
        {
            if (!(target is MonoBehaviour)) return false;
            var m = FindMethod(target.GetType(), method, args.Length);
            if (m == null) return false;
            try
            {
                var r = m.Invoke(target, m.GetParameters().Length == 0 ? null : args);
                if (r is IEnumerator e && target is MonoBehaviour mb && !mb.destroyed) mb.StartCoroutine(e);
            }
            catch (TargetInvocationException e) { Report(e.InnerException ?? e, target, method); }
            return true;
        }

        internal static void SendTo(GameObject go, string method, object[] args)
        {
            foreach (var c in go.comps.ToList()) Call(c, method, args);
        }

        internal static void Report(Exception e, Object owner, string where)
        {
            Console.Error.WriteLine(e.GetType().Name + " in " + (owner?.GetType().Name ?? "?") + "." + where + ": " + e.Message);
            foreach (var line in (e.StackTrace ?? "").Split('\n'))
                if (!line.Contains("System.Reflection") && !line.Contains("InvokeStub_") && !line.Contains("UnityEngine.EngineHost")) Console.Error.WriteLine(line.TrimEnd());
        }

        /// <summary>
        /// Only OnTriggerEnter2D is sent, while Unity also sends OnTriggerStay2D and
        /// OnTriggerExit2D, which never occur here.
        /// </summary>
        static void Triggers()
        {
            var cols = new List<Collider2D>();
            foreach (var go in objects.ToList())
                if (!go.destroyed && go.activeInHierarchy)
                    foreach (var c in go.comps) if (c is Collider2D col && col.enabledSelf) cols.Add(col);
            var now = new HashSet<(int, int)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    var a = cols[i]; var b = cols[j];
                    if (a.go == b.go || !a.Overlaps(b)) continue;
                    var key = (a.GetInstanceID(), b.GetInstanceID());
                    now.Add(key);
                    if (overlapping.Contains(key)) continue;
                    if (!a.destroyed && !a.go.destroyed) SendTo(a.go, "OnTriggerEnter2D", new object[] { b });
                    if (!b.destroyed && !b.go.destroyed) SendTo(b.go, "OnTriggerEnter2D", new object[] { a });
                }
            overlapping = now;
        }
    }
}
