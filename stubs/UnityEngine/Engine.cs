// Stand-in for the Unity engine (see README.md): the frame loop, coroutines and invokes.
// The host's part, not engine API: Engine.Step(seconds) runs one frame; Engine.Reset() clears the
// world and leaves PlayerPrefs alone; Engine.scenes maps a level name to the code that builds it;
// Engine.Prefab makes an object an asset to instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> toDestroy = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();

        /// <summary>The host's scene builders, by level name, run by Application.LoadLevel.</summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        internal class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public Action action;
            public float due, repeat;
        }

        /// <summary>
        /// Makes an object (built inactive) a prefab, as an asset is: out of the scene and active,
        /// its scripts not woken; Instantiate brings copies of it into the scene.
        /// </summary>
        public static T Prefab<T>(T asset) where T : Object
        {
            var o = asset as GameObject ?? ((Component)(Object)asset).gameObject;
            foreach (var t in o.GetComponentsInChildren<Transform>(true)) objects.Remove(t.gameObject);
            o.activeSelf = true;
            return asset;
        }

        public static void Reset()
        {
            foreach (var o in objects.ToArray()) o.destroyed = true;
            objects.Clear();
            toDestroy.Clear();
            coroutines.Clear();
            invokes.Clear();
            scenes.Clear();
            Time.Reset();
            Physics.Reset();
            Input.Reset();
            InControl.InputManager.Reset();
            Screen.Reset();
            Application.Reset();
            QualitySettings.Reset();
            AudioListener.volume = 1;
        }

        /// <summary>Runs one frame of the given length.</summary>
        public static void Step(float seconds)
        {
            Time.Advance(seconds);
            foreach (var m in Behaviours().Where(b => !b.started).ToList())
                if (!m.destroyed && m.isActiveAndEnabled && !m.started) { m.started = true; m.Call("Start", null); }
            Physics.Simulate();
            foreach (var m in Behaviours().ToList())
                if (!m.destroyed && m.isActiveAndEnabled && m.started) m.Call("Update", null);
            foreach (var i in invokes.Where(i => i.due <= Time.time).ToList())
            {
                if (i.repeat > 0) i.due += i.repeat; else invokes.Remove(i);
                if (i.action != null) i.action(); else if (!i.owner.destroyed) i.owner.Call(i.method, null);
            }
            foreach (var c in coroutines.ToList())
                if (!c.done && (c.waiting == null || c.waiting())) Resume(c);
            foreach (var m in Behaviours().ToList())
                if (!m.destroyed && m.isActiveAndEnabled && m.started) m.Call("LateUpdate", null);
            Renderer.CheckVisible();
            while (toDestroy.Count > 0)
            {
                var o = toDestroy[0];
                toDestroy.RemoveAt(0);
                o.DestroyNow();
            }
        }

        static IEnumerable<MonoBehaviour> Behaviours() => objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>());

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner };
            c.stack.Push(routine);
            coroutines.Add(c);
            Resume(c);
            return c;
        }

        // Runs the coroutine to its next yield and sets what it waits for.
        static void Resume(Coroutine c)
        {
            c.waiting = null;
            while (c.stack.Count > 0)
            {
                var top = c.stack.Peek();
                if (!top.MoveNext()) { c.stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
                if (y is WaitForSeconds w) { float due = Time.time + w.seconds; c.waiting = () => Time.time >= due; }
                else if (y is Coroutine other) c.waiting = () => other.done;
                else if (y is WWW www) c.waiting = () => www.isDone;
                else { int frame = Time.frameCount; c.waiting = () => Time.frameCount > frame; }
                return;
            }
            c.done = true;
            coroutines.Remove(c);
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (var c in coroutines.Where(c => c.owner == (object)owner).ToList()) { c.done = true; coroutines.Remove(c); }
        }

        internal static void Invoke(MonoBehaviour owner, string method, float time, float repeat) =>
            invokes.Add(new Invocation { owner = owner, method = method, due = Time.time + time, repeat = repeat });

        internal static void Schedule(float time, Action action) =>
            invokes.Add(new Invocation { action = action, due = Time.time + time, repeat = -1 });

        // Application.LoadLevel: the scene's objects go and the host's builder makes the next one.
        internal static void Load(string level)
        {
            foreach (var o in objects.Where(o => o.transform.parent == null).ToList())
                if (!o.destroyed) toDestroy.Add(o);
            if (scenes.TryGetValue(level, out var build))
                Schedule(0, build);
        }
    }
}
