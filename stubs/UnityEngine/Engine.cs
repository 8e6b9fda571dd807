// Stand-in for the Unity player loop (UnityEngine): lifecycle messages, frames, Invoke, coroutines, trigger contacts,
// destroy and scene loading. The host registers its scene builders here and steps the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public static class Engine {
        /// <summary>
        /// Every Step advances time by exactly this 1/60 s, so frame time never varies; in Unity
        /// each frame's time is however long that frame actually took.
        /// </summary>
        public const float FrameTime = 1f / 60f;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<MonoBehaviour> monos = new List<MonoBehaviour>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
        static int building;
        static int frame;
        static string pendingScene;
        static AsyncOperation pendingAsync;

        class Invocation { public MonoBehaviour owner; public string method; public float at; }

        public static string sceneName { get; private set; }

        public static void RegisterScene(string name, Action builder) { scenes[name] = builder; }

        /// <summary>Destroys every object (those kept by DontDestroyOnLoad too) and resets time; for a fresh start.</summary>
        public static void Reset() {
            foreach (GameObject go in roots.ToList()) DestroyNow(go);
            roots.Clear(); monos.Clear(); Collider2D.all.Clear(); Animator.all.Clear(); invokes.Clear(); coroutines.Clear(); destroys.Clear(); contacts.Clear();
            pendingScene = null; pendingAsync = null; building = 0;
            Time.Reset();
        }

        public static void LoadScene(string name) {
            if (!scenes.ContainsKey(name)) { Debug.LogError("Scene '" + name + "' couldn't be loaded"); return; }
            foreach (GameObject go in roots.ToList()) if (!go.keep) DestroyNow(go);
            sceneName = name;
            Time.timeSinceLevelLoad = 0f;
            Build(scenes[name]);
        }

        /// <summary>Runs builder with lifecycle messages held back, then wakes what it made, as a scene load does.</summary>
        public static void Build(Action builder) {
            building++;
            try { builder(); } finally { building--; }
            if (building == 0) foreach (GameObject go in roots.ToList()) Refresh(go);
        }

        internal static void RequestLoad(string name) { pendingScene = name; }
        internal static AsyncOperation RequestLoadAsync(string name) {
            pendingAsync = new AsyncOperation();
            asyncScene = name;
            asyncFrame = frame;
            return pendingAsync;
        }
        static string asyncScene;
        static int asyncFrame;

        public static void Run(float seconds) {
            int n = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < n; i++) Step();
        }

        public static void Step() {
            frame++;
            Time.Advance(FrameTime);
            foreach (MonoBehaviour m in Live()) {
                if (!m.started && m.awoken && m.isActiveAndEnabled) {
                    m.started = true;
                    object r = Call(m, "Start");
                    if (r is IEnumerator e) StartCoroutine(m, e, null);
                }
            }
            // FixedUpdate runs exactly once per Step here, in step with Update; Unity runs it on
            // its own fixed timestep (0.02 s by default), which can mean zero or several calls in
            // one frame.
            ForEachActive("FixedUpdate");
            Contacts();
            ForEachActive("Update");
            foreach (Invocation inv in invokes.ToList()) {
                if (inv.at > Time.time || !invokes.Contains(inv)) continue;
                if (inv.owner.destroyed) { invokes.Remove(inv); continue; }
                invokes.Remove(inv);
                CallMethod(inv.owner, inv.method, null);
            }
            foreach (Coroutine c in coroutines.ToList()) {
                if (c.done || c.owner.destroyed || c.startFrame == frame) continue;
                if (c.waitingOn is Coroutine w && !w.done) continue;
                if (c.waitingOn is AsyncOperation a && !a.isDone) continue;
                if (c.resumeAt > Time.time) continue;
                Advance(c);
            }
            coroutines.RemoveAll(c => c.done);
            foreach (Animator an in Animator.all.ToList()) if (!an.destroyed && an.isActiveAndEnabled) an.Advance(Time.deltaTime);
            ForEachActive("LateUpdate");
            foreach (var d in destroys.ToList()) {
                if (d.at > Time.time) continue;
                destroys.Remove(d);
                DestroyNow(d.obj);
            }
            if (pendingAsync != null && asyncFrame < frame && pendingAsync.allowSceneActivation) {
                AsyncOperation op = pendingAsync; pendingAsync = null;
                LoadScene(asyncScene);
                op.isDone = true;
            }
            if (pendingScene != null) { string s = pendingScene; pendingScene = null; LoadScene(s); }
        }

        public static void SendApplicationPause(bool paused) {
            foreach (MonoBehaviour m in Live()) if (m.gameObject.activeInHierarchy) Call(m, "OnApplicationPause", paused);
        }

        static IEnumerable<MonoBehaviour> Live() { return monos.ToList().Where(m => !m.destroyed); }
        static void ForEachActive(string method) {
            foreach (MonoBehaviour m in Live()) if (m.started && m.isActiveAndEnabled) Call(m, method);
        }

        public static IEnumerable<GameObject> AllObjects() {
            foreach (GameObject r in roots.ToList()) foreach (GameObject g in Tree(r)) yield return g;
        }
        static IEnumerable<GameObject> Tree(GameObject go) {
            if (go.destroyed) yield break;
            yield return go;
            foreach (Transform c in go.transform.children.ToList()) foreach (GameObject g in Tree(c.gameObject)) yield return g;
        }

        internal static void Register(GameObject go) { roots.Add(go); }

        internal static void ComponentAdded(Component c) {
            if (c is MonoBehaviour m) monos.Add(m);
            if (building == 0 && c.gameObject.activeInHierarchy) RefreshComponent(c, true);
        }
        internal static void ActivationChanged(GameObject go, bool was) {
            if (building > 0 || was == go.activeInHierarchy) return;
            Refresh(go);
        }
        internal static void EnabledChanged(Behaviour b) {
            if (building == 0 && b.gameObject.activeInHierarchy) RefreshComponent(b, true);
        }

        static void Refresh(GameObject go) {
            if (go.destroyed) return;
            bool active = go.activeInHierarchy;
            foreach (Component c in go.components.ToList()) {
                if (!c.destroyed && active == go.activeInHierarchy) RefreshComponent(c, active);
            }
            if (!active) StopCoroutines(null, c => c.owner.gameObject == go);
            foreach (Transform t in go.transform.children.ToList()) Refresh(t.gameObject);
        }

        static void RefreshComponent(Component c, bool active) {
            Behaviour b = c as Behaviour;
            if (b == null) return;
            MonoBehaviour m = b as MonoBehaviour;
            if (active && m != null && !m.awoken) {
                m.awoken = true;
                Call(m, "Awake");
                if (c.destroyed || !c.gameObject.activeInHierarchy) return;
            }
            bool on = active && b.enabledFlag;
            if (on && !b.enableSent) {
                b.enableSent = true;
                if (m != null) Call(m, "OnEnable"); else b.OnEngineEnable();
            }
            else if (!on && b.enableSent) {
                b.enableSent = false;
                if (m != null) Call(m, "OnDisable");
            }
        }

        internal static void ScheduleDestroy(Object obj, float t) { destroys.Add((obj, Time.time + t)); }

        static void DestroyNow(Object obj) {
            if (obj == null) return;
            if (obj is GameObject go) {
                foreach (Transform t in go.transform.children.ToList()) DestroyNow(t.gameObject);
                foreach (Component c in go.components.ToList()) DestroyComponent(c);
                go.destroyed = true;
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                roots.Remove(go);
            }
            else if (obj is Transform tr) DestroyNow(tr.gameObject);
            else if (obj is Component comp) { DestroyComponent(comp); comp.gameObject.components.Remove(comp); }
        }
        static void DestroyComponent(Component c) {
            if (c is Behaviour b && b.enableSent) { b.enableSent = false; if (c is MonoBehaviour m0) Call(m0, "OnDisable"); }
            if (c is MonoBehaviour m && m.awoken) Call(m, "OnDestroy");
            c.destroyed = true;
            if (c is MonoBehaviour mb) { monos.Remove(mb); invokes.RemoveAll(i => i.owner == mb); }
        }

        // ---- methods by name ----
        internal static MethodInfo FindMethod(Type type, string name, int args = -1) {
            var key = (type, name + "/" + args);
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType) {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(mi => mi.Name == name && (args < 0 || mi.GetParameters().Length == args));
            }
            methods[key] = found;
            return found;
        }
        static object Call(MonoBehaviour m, string name, params object[] args) {
            MethodInfo mi = FindMethod(m.GetType(), name, args.Length);
            if (mi == null) return null;
            return Invoke(m, mi, args.Length == 0 ? null : args);
        }
        internal static void CallMethod(MonoBehaviour m, string name, object value) {
            MethodInfo mi = FindMethod(m.GetType(), name);
            if (mi == null) { Debug.LogError("Trying to Invoke method: " + m.GetType().Name + "." + name + " couldn't be called."); return; }
            object r = Invoke(m, mi, mi.GetParameters().Length == 0 ? null : new[] { value });
            if (r is IEnumerator e) StartCoroutine(m, e, null);
        }
        static object Invoke(object target, MethodInfo mi, object[] args) {
            try { return mi.Invoke(target, args); }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); return null; }
        }
        /// <summary>
        /// This is the path behind SendMessage. A name that no component on the object defines is
        /// skipped without a word. Unity's default, SendMessageOptions.RequireReceiver, logs an
        /// error when nothing receives the message.
        /// </summary>
        internal static void Send(GameObject go, string name, object value) {
            foreach (MonoBehaviour m in go.GetComponents<MonoBehaviour>()) {
                MethodInfo mi = FindMethod(m.GetType(), name);
                if (mi != null) Invoke(m, mi, mi.GetParameters().Length == 0 ? null : new[] { value });
            }
        }

        // ---- Invoke ----
        internal static void AddInvoke(MonoBehaviour m, string name, float time) {
            invokes.Add(new Invocation { owner = m, method = name, at = Time.time + time });
        }
        internal static void CancelInvoke(MonoBehaviour m, string name) { invokes.RemoveAll(i => i.owner == m && (name == null || i.method == name)); }
        internal static bool IsInvoking(MonoBehaviour m, string name) { return invokes.Any(i => i.owner == m && (name == null || i.method == name)); }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour m, IEnumerator routine, string name) {
            if (!m.gameObject.activeInHierarchy) {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + m.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { owner = m, routine = routine, methodName = name, startFrame = frame };
            c.stack.Push(routine);
            coroutines.Add(c);
            Advance(c);
            return c;
        }
        internal static void StopCoroutines(MonoBehaviour m, Func<Coroutine, bool> which) {
            foreach (Coroutine c in coroutines) if ((m == null || c.owner == m) && which(c)) c.done = true;
        }
        static void Advance(Coroutine c) {
            c.waitingOn = null; c.resumeAt = 0f;
            while (!c.done) {
                IEnumerator top = c.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); c.done = true; return; }
                if (c.done) return;
                if (!moved) {
                    c.stack.Pop();
                    if (c.stack.Count == 0) c.done = true;
                    continue;
                }
                object cur = top.Current;
                if (cur is IEnumerator e) { c.stack.Push(e); continue; }
                if (cur is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
                else if (cur is Coroutine || cur is AsyncOperation) c.waitingOn = cur;
                return;
            }
        }

        // ---- trigger contacts ----
        static void Contacts() {
            // Only colliders on a layer other than 0 take part, and neither side needs a
            // Rigidbody2D or a trigger flag. Each pair gets OnTriggerEnter2D once, when it starts
            // to overlap, and never a stay or exit message. Unity needs a Rigidbody2D on one side
            // and a trigger on one side, and also sends OnTriggerStay2D and OnTriggerExit2D.
            List<Collider2D> cols = Collider2D.all.Where(c => !c.destroyed && c.enabled && c.gameObject.activeInHierarchy && c.gameObject.layer != 0).ToList();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < cols.Count; i++) {
                for (int j = i + 1; j < cols.Count; j++) {
                    Collider2D a = cols[i], b = cols[j];
                    if (a.gameObject == b.gameObject || !a.Overlaps(b)) continue;
                    now.Add((a, b));
                    if (contacts.Contains((a, b)) || contacts.Contains((b, a))) continue;
                    if (!a.destroyed && a.gameObject.activeInHierarchy && !b.destroyed && b.gameObject.activeInHierarchy) SendTrigger(a, b);
                    if (!a.destroyed && a.gameObject.activeInHierarchy && !b.destroyed && b.gameObject.activeInHierarchy) SendTrigger(b, a);
                }
            }
            contacts = now;
        }
        // Sent to the collider's object and, as in Unity, to the object of the Rigidbody2D it is attached to.
        static void SendTrigger(Collider2D self, Collider2D other) {
            Transform body = self.transform;
            while (body != null && body.GetComponent<Rigidbody2D>() == null) body = body.parent;
            IEnumerable<MonoBehaviour> receivers = self.gameObject.GetComponents<MonoBehaviour>();
            if (body != null && body != self.transform) receivers = receivers.Concat(body.GetComponents<MonoBehaviour>());
            foreach (MonoBehaviour m in receivers) {
                MethodInfo mi = FindMethod(m.GetType(), "OnTriggerEnter2D", 1);
                if (mi != null) Invoke(m, mi, new object[] { other });
            }
        }

        // ---- Instantiate ----
        internal static Object Clone(Object original, Action<Transform> place) {
            GameObject src = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            building++;
            GameObject copy;
            try {
                copy = CopyTree(src, null, map);
                place?.Invoke(copy.transform);
                foreach (var pair in map) if (pair.Key is Component) CopyFields((Component)pair.Key, (Component)pair.Value, map);
            } finally { building--; }
            if (building == 0) Refresh(copy);
            return map[original];
        }
        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map) {
            GameObject go = new GameObject(src.name) { tag = src.tag, layer = src.layer };
            go.activeSelfFlag = src.activeSelfFlag;
            map[src] = go;
            map[src.transform] = go.transform;
            if (parent != null) go.transform.SetParent(parent, false);
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            foreach (Component c in src.components) {
                if (c is Transform) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType());
                go.Attach(n);
                map[c] = n;
            }
            foreach (Transform t in src.transform.children) CopyTree(t.gameObject, go.transform, map);
            foreach (Component c in go.components) if (!(c is Transform)) ComponentAdded(c);
            return go;
        }
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map) {
            if (from is Behaviour fb) ((Behaviour)to).enabledFlag = fb.enabledFlag;
            for (Type t = from.GetType(); t != null && t != typeof(Component); t = t.BaseType) {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
                    if (f.IsInitOnly || (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null && t.Namespace != "UnityEngine")) continue;
                    if (t.Namespace == "UnityEngine" && f.Name.Contains("<")) continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
        }
        /// <summary>
        /// The only values remapped to the clone are Unity objects and arrays of them. Lists, other
        /// classes and dictionaries are handed over as the same instance, so the original and the
        /// clone share them, and references inside a list still point at the original. Public
        /// fields marked [NonSerialized] are copied too. Unity's Instantiate gives the clone its
        /// own copy of serialized lists and classes, with references remapped. It skips
        /// [NonSerialized] fields and any field it cannot serialize.
        /// </summary>
        static object Remap(object v, Dictionary<Object, Object> map) {
            if (v is Object o && map.TryGetValue(o, out Object n)) return n;
            if (v is Array arr && typeof(Object).IsAssignableFrom(arr.GetType().GetElementType())) {
                Array copy = (Array)arr.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            return v;
        }
    }
}
