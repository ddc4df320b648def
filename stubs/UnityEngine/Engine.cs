// Stand-in for Unity's player loop, Time and Input: a driver that the scene host and the tests
// use to step fixed frames, tap objects, press keys and click GUI labels, in place of a device.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

namespace UnityEngine
{
    public enum KeyCode
    {
        Escape
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.keysDown.Contains(key);
    }

    /// <summary>The driver: each action below runs one frame of 1/60 s.</summary>
    public static class Engine
    {
        public const float FrameTime = 1f / 60f;

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        private static HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>();
        private static GameObject tapped;
        private static string pendingLabel;
        internal static string clickedLabel;

        /// <summary>Set by Application.Quit: the host's run ends.</summary>
        public static bool HasQuit { get; internal set; }

        public static IReadOnlyList<GameObject> Roots => roots;

        internal static IEnumerable<GameObject> Tree(GameObject root) =>
            new[] { root }.Concat(root.transform.children.SelectMany(child => Tree(child.gameObject)));

        /// <summary>Every object in scene order: roots in order, each followed by its children.</summary>
        internal static IEnumerable<GameObject> Objects() => roots.ToList().SelectMany(Tree);

        private static List<MonoBehaviour> Behaviours() =>
            Objects().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        public static void Step()
        {
            Time.frameCount++;
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            keysDown = pendingKeys;
            pendingKeys = new HashSet<KeyCode>();

            // One list serves every pass: each checks its state when it comes, and a behaviour
            // made during this frame has neither started nor anything to invoke or resume.
            List<MonoBehaviour> behaviours = Behaviours();
            foreach (MonoBehaviour behaviour in behaviours)
                if (!behaviour.started && behaviour.isActive)
                {
                    behaviour.started = true;
                    behaviour.Send("Start");
                }

            Physics.Simulate(Time.deltaTime);

            if (tapped != null)
            {
                GameObject target = tapped;
                tapped = null;
                foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().ToList())
                    behaviour.Send("OnMouseDown");
                target.GetComponent<Button>()?.onClick.Invoke();
            }

            foreach (MonoBehaviour behaviour in behaviours)
                if (behaviour.started && behaviour.isActive)
                    behaviour.Send("Update");

            foreach (MonoBehaviour behaviour in behaviours)
                if (!behaviour.destroyed)
                    behaviour.RunInvocations();

            foreach (MonoBehaviour behaviour in behaviours)
                if (behaviour.isActive)
                    behaviour.ResumeCoroutines();

            clickedLabel = pendingLabel;
            pendingLabel = null;
            foreach (MonoBehaviour behaviour in behaviours)
                if (behaviour.started && behaviour.isActive)
                    behaviour.Send("OnGUI");
            clickedLabel = null;

            foreach (Object obj in pendingDestroy.ToList())
                Remove(obj);
            pendingDestroy.Clear();
            keysDown.Clear();
        }

        private static void Remove(Object obj)
        {
            if (!(obj is GameObject gameObject) || gameObject.destroyed)
                return;
            if (gameObject.activeInHierarchy)
                gameObject.ActivationChanged(false);
            if (gameObject.transform.parent != null) gameObject.transform.parent.children.Remove(gameObject.transform);
            else roots.Remove(gameObject);
            gameObject.MarkDestroyed();
        }

        /// <summary>Runs as many frames as the seconds hold, whatever the time scale.</summary>
        public static void Run(float seconds)
        {
            for (int frames = (int)Math.Round(seconds / FrameTime); frames > 0 && !HasQuit; frames--)
                Step();
        }

        /// <summary>Taps the first active object of that name: OnMouseDown on its behaviours, then its Button's onClick.</summary>
        public static bool Tap(string name)
        {
            tapped = GameObject.Find(name);
            if (tapped == null)
                return false;
            Step();
            return true;
        }

        /// <summary>Input.GetKeyDown is true for the key in the frame that this runs.</summary>
        public static void PressKey(KeyCode key)
        {
            pendingKeys.Add(key);
            Step();
        }

        /// <summary>GUILayout.Button(label) is true in this frame's OnGUI pass.</summary>
        public static void ClickGui(string label)
        {
            pendingLabel = label;
            Step();
        }

        /// <summary>Empties the scene and resets time and input, as a new start of the game; prefs are read again from their file.</summary>
        public static void Clear()
        {
            foreach (GameObject root in roots)
                root.MarkDestroyed();
            roots.Clear();
            pendingDestroy.Clear();
            Physics.touching.Clear();
            pendingKeys.Clear();
            keysDown.Clear();
            tapped = null;
            pendingLabel = null;
            Time.time = Time.deltaTime = 0f;
            Time.frameCount = 0;
            Time.timeScale = 1f;
            HasQuit = false;
            PlayerPrefs.Reload();
        }
    }
}
