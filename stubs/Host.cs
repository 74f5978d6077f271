// Stand-in for what Unity itself does around the scripts: the scene loader (Create, Set), the
// player's taps (Click) and the frame loop (Step, Run) on a fixed time step, with no wall clock.
// Reset empties the scene between runs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Purchasing;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        public const float step = 1f / 64;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(Object target, double due)> destroys = new List<(Object, double)>();
        internal static readonly List<Action> later = new List<Action>();
        internal static double time, realtime;

        // As a scene file loads: built inactive, inspector fields set (arrays left out are empty),
        // then activated. With an asset path it is a prefab under Resources instead and never wakes.
        public static T Create<T>(string name, Action<T> setup = null, Transform parent = null, string asset = null) where T : Component, new()
        {
            var gameObject = new GameObject(name) { activeSelf = false };
            gameObject.transform.SetParent(parent);
            T component = gameObject.AddComponent<T>();
            setup?.Invoke(component);
            foreach (FieldInfo field in typeof(T).GetFields())
                if (field.FieldType.IsArray && field.GetValue(component) == null) field.SetValue(component, Array.CreateInstance(field.FieldType.GetElementType(), 0));
            if (asset != null)
            {
                gameObject.isAsset = true;
                Resources.assets[asset] = gameObject;
            }
            gameObject.SetActive(true);
            return component;
        }

        // Sets a private [SerializeField] field, as Unity's deserialiser does.
        public static void Set(object target, string field, object value)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            Type type = target.GetType();
            while (type.GetField(field, flags) == null) type = type.BaseType;
            type.GetField(field, flags).SetValue(target, value);
        }

        public static void Click(Button button)
        {
            if (button.interactable && button.gameObject.live) button.onClick.Invoke();
        }

        public static void Run(float seconds) => Step((int)Math.Ceiling(seconds / step));

        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++) Frame();
        }

        static void Frame()
        {
            Time.deltaTime = step * Time.timeScale;
            time += Time.deltaTime;
            realtime += step;
            Action[] answers = later.ToArray();
            later.Clear();
            foreach (Action answer in answers) answer();
            foreach (MonoBehaviour behaviour in Running())
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Send("Start");
                }
            foreach (MonoBehaviour behaviour in Running()) behaviour.Send("Update");
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.done) continue;
                if (!coroutine.owner.gameObject.live) coroutine.Stop();
                else if (!(coroutine.routine.Current is CustomYieldInstruction wait && wait.keepWaiting)) coroutine.MoveNext();
            }
            foreach (MonoBehaviour behaviour in Running()) behaviour.Send("LateUpdate");
            // Destroys asked for while destroying are done in the same pass.
            for (int i = 0; i < destroys.Count; i++)
            {
                if (destroys[i].due > time) continue;
                Object target = destroys[i].target;
                destroys.RemoveAt(i--);
                target.DestroyNow();
            }
        }

        static IEnumerable<MonoBehaviour> Running() =>
            objects.ToArray().SelectMany(o => o.components.OfType<MonoBehaviour>().ToArray()).Where(b => b.running);

        public static void Reset()
        {
            foreach (GameObject gameObject in objects.ToArray()) gameObject.DestroyNow();
            objects.Clear();
            coroutines.Clear();
            destroys.Clear();
            later.Clear();
            Resources.assets.Clear();
            PlayerPrefs.ints.Clear();
            Random.generator = new System.Random(0);
            time = realtime = 0;
            Time.timeScale = 1f;
            Vungle.Reset();
            CodelessIAPStoreListener.Reset();
        }
    }
}
