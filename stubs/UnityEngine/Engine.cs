// Stands in for Unity's player loop: the engine is not rebuilt here. The host program registers
// the scenes and runs the frames; the scripts see only the Unity members that call into this.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    /// <summary>
    /// The loaded scene, its scene builders, the frame loop, the script messages and the pending
    /// Invokes.
    /// </summary>
    public static class Engine
    {
        /// <summary>
        /// Seconds of one frame that Run steps by.
        /// </summary>
        public const float FrameStep = 0.02f;

        private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        private static List<GameObject> objects = new List<GameObject>();
        private static List<Tuple<float, MonoBehaviour, string>> invokes = new List<Tuple<float, MonoBehaviour, string>>();
        private static bool building;
        private static string sceneName = string.Empty;

        /// <summary>
        /// The name of the loaded scene.
        /// </summary>
        public static string LoadedSceneName
        {
            get
            {
                return sceneName;
            }
        }

        /// <summary>
        /// Registers the method that builds the named scene, as a saved scene would be loaded.
        /// </summary>
        public static void RegisterScene(string name, Action builder)
        {
            builders[name] = builder;
        }

        /// <summary>
        /// Disables and drops every object of the loaded scene, then builds the named one; its
        /// behaviours wake, object by object, when the builder has set their fields.
        /// </summary>
        public static void LoadScene(string name)
        {
            if (!builders.ContainsKey(name))
            {
                Debug.Log("Scene '" + name + "' couldn't be loaded: it is not registered");
                return;
            }

            DropScene();
            building = true;
            try
            {
                builders[name]();
            }
            finally
            {
                building = false;
            }

            sceneName = name;
            foreach (GameObject sceneObject in objects.ToArray())
            {
                foreach (Component component in sceneObject.components.ToArray())
                {
                    Refresh(component as Behaviour);
                }
            }
        }

        /// <summary>
        /// Runs frames for the given seconds, stopping early when the application quits.
        /// </summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameStep);
            for (int i = 0; i < frames && Application.isPlaying; i++)
            {
                Frame(FrameStep);
            }
        }

        /// <summary>
        /// One frame: Start where it is due, FixedUpdate and Update of every enabled behaviour on an
        /// active object, then the Invokes whose time has come.
        /// </summary>
        public static void Frame(float step)
        {
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;

            foreach (Behaviour behaviour in Running())
            {
                if (!behaviour.started && behaviour.enableSent)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }

            SendAll("FixedUpdate");
            SendAll("Update");

            List<Tuple<float, MonoBehaviour, string>> due = invokes.Where(i => i.Item1 <= Time.time).OrderBy(i => i.Item1).ToList();
            invokes = invokes.Except(due).ToList();
            foreach (Tuple<float, MonoBehaviour, string> invoke in due)
            {
                if (!invoke.Item2.gameObject.destroyed)
                {
                    Send(invoke.Item2, invoke.Item3);
                }
            }
        }

        /// <summary>
        /// The scene object of that name, active or not, or null.
        /// </summary>
        public static GameObject FindObject(string name)
        {
            foreach (GameObject sceneObject in objects)
            {
                if (sceneObject.name == name)
                {
                    return sceneObject;
                }
            }

            return null;
        }

        /// <summary>
        /// Drops the scene, the Invokes, the loaded assets and the PlayerPrefs, and sets the clock
        /// back, as a new start of the program would.
        /// </summary>
        public static void Reset()
        {
            DropScene();
            sceneName = string.Empty;
            Resources.UnloadAll();
            PlayerPrefs.DeleteAll();
            Time.timeScale = 1f;
            Time.time = 0f;
            Application.isPlaying = true;
        }

        internal static void AddObject(GameObject sceneObject)
        {
            objects.Add(sceneObject);
        }

        internal static Component FindComponent(Type type)
        {
            foreach (GameObject sceneObject in objects)
            {
                if (sceneObject.activeSelf && sceneObject.GetComponent(type) != null)
                {
                    return sceneObject.GetComponent(type);
                }
            }

            return null;
        }

        internal static void AddInvoke(MonoBehaviour behaviour, string methodName, float delay)
        {
            invokes.Add(Tuple.Create(Time.time + delay, behaviour, methodName));
        }

        /// <summary>
        /// Brings a behaviour's messages in line with its object's state: Awake at the first
        /// activation, then OnEnable or OnDisable as it becomes enabled or not.
        /// </summary>
        internal static void Refresh(Behaviour behaviour)
        {
            if (behaviour == null || building || !behaviour.gameObject.inScene || behaviour.gameObject.destroyed)
            {
                return;
            }

            if (behaviour.gameObject.activeSelf && !behaviour.awoken)
            {
                behaviour.awoken = true;
                Send(behaviour, "Awake");
            }

            bool shouldRun = behaviour.awoken && behaviour.enabled && behaviour.gameObject.activeSelf;
            if (shouldRun && !behaviour.enableSent)
            {
                behaviour.enableSent = true;
                Send(behaviour, "OnEnable");
            }
            else if (!shouldRun && behaviour.enableSent)
            {
                behaviour.enableSent = false;
                Send(behaviour, "OnDisable");
            }
        }

        private static void DropScene()
        {
            List<GameObject> dropped = objects;
            objects = new List<GameObject>();
            invokes = new List<Tuple<float, MonoBehaviour, string>>();
            foreach (GameObject sceneObject in dropped)
            {
                sceneObject.SetActive(false);
                sceneObject.destroyed = true;
            }
        }

        private static List<Behaviour> Running()
        {
            List<Behaviour> running = new List<Behaviour>();
            foreach (GameObject sceneObject in objects.ToArray())
            {
                running.AddRange(sceneObject.components.OfType<Behaviour>().Where(b => b.enableSent));
            }

            return running;
        }

        private static void SendAll(string methodName)
        {
            foreach (Behaviour behaviour in Running())
            {
                if (behaviour.started && behaviour.enableSent && !behaviour.gameObject.destroyed)
                {
                    Send(behaviour, methodName);
                }
            }
        }

        /// <summary>
        /// Calls the named method without parameters, whatever its access, as Unity's messages do.
        /// </summary>
        private static void Send(Behaviour behaviour, string methodName)
        {
            for (Type type = behaviour.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    try
                    {
                        method.Invoke(behaviour, null);
                    }
                    catch (TargetInvocationException e)
                    {
                        ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                    }

                    return;
                }
            }
        }
    }
}
