// Stand-in for the Unity engine's player loop and scene loading: the host's part, which the start
// and the tests drive.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>
        /// Each scene's name and the code that builds its objects.
        /// </summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static string sceneName = "";
        internal static readonly List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static KeyCode pressed;
        internal static string pendingScene;
        private static KeyCode nextKey;

        /// <summary>
        /// The scene's objects, pending Invokes and tweens go; a name with no builder loads empty.
        /// </summary>
        public static void Load(string name)
        {
            objects.Clear();
            invokes.Clear();
            pendingScene = null;
            sceneName = name;
            if (scenes.TryGetValue(name, out Action build))
                build();
            Debug.Log("Scene loaded: " + name);
        }

        public static GameObject Find(string name)
        {
            return objects.FirstOrDefault(o => o.name == name);
        }

        /// <summary>
        /// The key is down for the next frame only.
        /// </summary>
        public static void Press(KeyCode key)
        {
            nextKey = key;
        }

        public static void Frame(float seconds)
        {
            pressed = nextKey;
            nextKey = KeyCode.None;
            Time.unscaledDeltaTime = seconds;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour behaviour in Live().Where(b => !b.awoken))
            {
                behaviour.awoken = true;
                behaviour.Send("Awake");
            }
            foreach (MonoBehaviour behaviour in Live().Where(b => b.enabled && !b.started))
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
            foreach (MonoBehaviour behaviour in Live().Where(b => b.started))
            {
                if (behaviour.enabled && behaviour.gameObject.activeInHierarchy)
                    behaviour.Send("Update");
            }
            foreach (var due in invokes.Where(i => i.time <= Time.time).ToList())
            {
                invokes.Remove(due);
                due.target.Send(due.method);
            }
            pressed = KeyCode.None;
            if (pendingScene != null)
                Load(pendingScene);
        }

        private static List<MonoBehaviour> Live()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
        }
    }
}
