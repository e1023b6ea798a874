// Stand-in for Unity's player loop: messages, coroutines, Invoke, scene loads, time and input.
// Unity's own loop is not public; Player.Frame and Player.ReleaseKey are the host's way in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Player
    {
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static bool loading;
        static int frameCount;
        internal static int pendingScene = -1;
        static KeyCode releasedKey, nextKey;

        /// <summary>Releases a key: Input.GetKeyUp sees it during the next frame.</summary>
        public static void ReleaseKey(KeyCode key) => nextKey = key;

        /// <summary>Runs one frame of the given seconds, scaled by Time.timeScale.</summary>
        public static void Frame(float seconds)
        {
            frameCount++;
            if (pendingScene >= 0)
                LoadPending();
            releasedKey = nextKey;
            nextKey = KeyCode.None;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            List<MonoBehaviour> live = Live();
            foreach (MonoBehaviour mb in live.Where(m => !m.started))
            {
                mb.started = true;
                if (Call(mb, "Start") is IEnumerator routine)
                    Run(mb, routine);
            }
            foreach (MonoBehaviour mb in live.Where(m => m.started && !m.destroyed && m.gameObject.activeInHierarchy))
                Call(mb, "Update");
            foreach (Coroutine c in coroutines.ToList())
            {
                // Coroutines stop here only when their owner is destroyed and keep running on
                // hidden objects; Unity stops them when the object is deactivated.
                if (c.owner.destroyed)
                    coroutines.Remove(c);
                else if (c.frame < frameCount && Time.time >= c.resumeAt)
                {
                    coroutines.Remove(c);
                    Step(c);
                }
            }
            releasedKey = KeyCode.None;
        }

        internal static bool KeyUp(KeyCode key) => key != KeyCode.None && key == releasedKey;

        static List<MonoBehaviour> Live()
        {
            behaviours.RemoveAll(m => m.destroyed);
            return behaviours.Where(m => m.awoken && m.gameObject.activeInHierarchy).ToList();
        }

        static void LoadPending()
        {
            foreach (GameObject go in GameObject.all.ToList())
                Object.Destroy(go);
            SceneManager.active = new Scene { buildIndex = pendingScene };
            pendingScene = -1;
            loading = true;
            SceneManager.Loaded();
            loading = false;
            foreach (MonoBehaviour mb in behaviours.ToList())
                Awake(mb);
        }

        internal static void Added(MonoBehaviour mb)
        {
            behaviours.Add(mb);
            Awake(mb);
        }

        internal static void AwakeAll(GameObject go)
        {
            foreach (MonoBehaviour mb in behaviours.ToList().Where(m => m.gameObject == go || IsUnder(m.transform, go.transform)))
                Awake(mb);
        }

        static bool IsUnder(Transform t, Transform root) => t.parent != null && (t.parent == root || IsUnder(t.parent, root));

        static void Awake(MonoBehaviour mb)
        {
            // Scripts added during a load wake only after sceneLoaded returns; Unity runs Awake
            // inside AddComponent.
            if (loading || mb.awoken || mb.destroyed || !mb.gameObject.activeInHierarchy)
                return;
            mb.awoken = true;
            Call(mb, "Awake");
        }

        /// <summary>Calls a message of any visibility; an exception is written out and play goes on.</summary>
        internal static object Call(MonoBehaviour mb, string name, params object[] args)
        {
            Type type = mb.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo method))
                methods[(type, name)] = method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                return method?.Invoke(mb, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
                return null;
            }
        }

        internal static Coroutine Run(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            Step(c);
            return c;
        }

        internal static void Later(MonoBehaviour owner, string name, float delay) =>
            Run(owner, Delayed(owner, name, delay));

        static IEnumerator Delayed(MonoBehaviour owner, string name, float delay)
        {
            yield return new WaitForSeconds(delay);
            Call(owner, name);
        }

        static void Step(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext())
                    return;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return;
            }
            c.frame = frameCount;
            // Any yield other than WaitForSeconds resumes the next frame, including a nested
            // coroutine or IEnumerator, which Unity waits on until it finishes.
            c.resumeAt = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
            coroutines.Add(c);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time
    {
        public static float deltaTime, time, timeScale = 1f;
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        public static bool GetKeyUp(KeyCode key) => Player.KeyUp(key);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        internal static Scene active;

        /// <summary>Raised at the start of the frame after a load, when every old object is gone; the host builds the scene here.</summary>
        public static event Action<Scene> sceneLoaded;

        internal static void Loaded() => sceneLoaded?.Invoke(active);

        public static Scene GetActiveScene() => active;

        public static void LoadScene(int sceneBuildIndex) => Player.pendingScene = sceneBuildIndex;

        /// <summary>
        /// This returns nothing, where Unity returns an AsyncOperation.
        /// </summary>
        public static void LoadSceneAsync(int sceneBuildIndex) => LoadScene(sceneBuildIndex);
    }
}
