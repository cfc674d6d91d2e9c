// A plain stand-in for Unity's navigation, audio, UI, scene and input modules, not Unity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.AI
{
    // Host.Frame moves its object straight toward the destination unless it is stopped.
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public bool isStopped;
        internal Vector3? destination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> exposed = new();

        /// <summary>
        /// Any name is accepted here; Unity returns false for a name the mixer does not expose.
        /// </summary>
        public bool SetFloat(string name, float value)
        {
            exposed[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => exposed.TryGetValue(name, out value);
    }
}

namespace UnityEngine.UI
{
    public class Slider : Behaviour
    {
        public float maxValue = 1f;
        public float value;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        internal static Scene active;

        public static Scene GetActiveScene() => active;

        /// <summary>
        /// Takes effect at once and leaves the name unset; Unity loads in the next frame and the
        /// loaded scene has both name and index.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex) => active = new Scene { buildIndex = sceneBuildIndex };

        public static void LoadScene(string sceneName) => active = new Scene { name = sceneName };
    }
}

namespace UnityEngine.InputSystem
{
    public class InputAction(string name)
    {
        internal static readonly List<InputAction> enabledActions = new();
        public readonly string name = name;

        public event Action<CallbackContext> performed, canceled;

        public void Enable() => enabledActions.Add(this);

        public void Disable() => enabledActions.Remove(this);

        internal void Raise(object value) => performed?.Invoke(new CallbackContext { value = value });

        public struct CallbackContext
        {
            internal object value;

            public T ReadValue<T>() where T : struct => (T)value;
        }
    }

    // The device: a run or a test performs every enabled action of a name.
    public static class VirtualDevice
    {
        public static void Perform(string action, object value = null)
        {
            foreach (var a in InputAction.enabledActions.Where(a => a.name == action).ToList())
                a.Raise(value ?? 1f);
        }
    }
}
