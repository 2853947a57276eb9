// Stand-in for the Unity engine's player loop (UnityEngine): the one way in for the host's part, the
// example and the tests, which build a scene's objects in code, step its frames and press its keys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>The real time of one frame, in seconds.</summary>
        public const float FrameTime = 0.02f;

        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        private static readonly List<Pending> pending = new List<Pending>();
        private static int frame;

        /// <summary>An Invoke or InvokeRepeating call, or a coroutine waiting for the next frame.</summary>
        private class Pending
        {
            public MonoBehaviour owner;
            public int frame;
            public string method;
            public float due, repeat;
            public IEnumerator routine;
        }

        internal static void Schedule(MonoBehaviour owner, string method, float delay, float repeat)
        {
            pending.Add(new Pending { owner = owner, frame = frame, method = method, due = Time.time + delay, repeat = repeat });
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            pending.Add(new Pending { owner = owner, frame = frame, routine = routine });
        }

        /// <summary>Holds the key down for the next frame.</summary>
        public static void Press(KeyCode key) { keysDown.Add(key); }

        /// <summary>One frame: Start, Update, then the invokes that are due and the waiting coroutines.</summary>
        public static void Step()
        {
            frame++;
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            List<MonoBehaviour> behaviours = scene.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started && Runs(b)))
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b.started && Runs(b)))
                behaviour.Send("Update");
            foreach (Pending call in pending.ToList())
            {
                if (call.frame == frame || !scene.Contains(call.owner.gameObject))
                    continue;
                if (call.routine != null)
                {
                    if (!call.routine.MoveNext())
                        pending.Remove(call);
                }
                else if (call.due <= Time.time)
                {
                    if (call.repeat > 0)
                        call.due += call.repeat;
                    else
                        pending.Remove(call);
                    call.owner.Send(call.method);
                }
            }
            keysDown.Clear();
        }

        /// <summary>Steps the frames of that many seconds of real time.</summary>
        public static void Wait(float seconds)
        {
            for (int frames = (int)Math.Ceiling(seconds / FrameTime - 0.001f); frames > 0; frames--)
                Step();
        }

        private static bool Runs(MonoBehaviour behaviour)
        {
            return behaviour.enabled && behaviour.gameObject.activeInHierarchy && scene.Contains(behaviour.gameObject);
        }

        internal static void Unload()
        {
            scene.Clear();
            pending.Clear();
        }

        /// <summary>A clean start: no scene, time at 0 and running, no saved values, keywords or ads.</summary>
        public static void Reset()
        {
            Unload();
            keysDown.Clear();
            Time.timeScale = 1;
            Time.time = 0;
            Time.deltaTime = 0;
            PlayerPrefs.DeleteAll();
            Shader.keywords.Clear();
            Application.loadedLevelName = "";
            Advertisements.Advertisement.initialized = false;
        }
    }
}
