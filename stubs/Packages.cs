/*
 * A plain stand-in of the engine's packages, not the packages: scene loading, UI, navigation,
 * timeline, 2D light, visual scripting's IsDestroyed and TextMeshPro, with only the members the
 * scripts use.
 */
using System;

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// The active scene changes at once here; Unity completes LoadScene in the next frame.
    /// </summary>
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        private static int activeScene;

        public static void LoadScene(int sceneBuildIndex) => activeScene = sceneBuildIndex;

        public static Scene GetActiveScene() => new Scene { buildIndex = activeScene };
    }
}

namespace UnityEngine.UI
{
    public class Slider : MonoBehaviour
    {
        private float current;
        public float maxValue = 1f;

        public float value
        {
            get => current;
            set => current = Math.Clamp(value, 0f, maxValue);
        }
    }

    public class Image : MonoBehaviour
    {
        public Color color;
    }

    public class InputField : MonoBehaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Component
    {
        public float speed;
        public bool updateRotation = true;
        public bool updateUpAxis = true;

        public Vector3 destination { get; private set; }

        /// <summary>
        /// Only stores the target and returns true; unlike Unity, no path is computed and the agent
        /// never moves.
        /// </summary>
        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }
    }
}

namespace UnityEngine.Playables
{
    public enum PlayState
    {
        Paused,
        Playing
    }

    public class PlayableDirector : Component
    {
        public PlayState state { get; private set; }

        public void Play() => state = PlayState.Playing;
    }
}

namespace UnityEngine.Rendering.Universal
{
    public class Light2D : Component
    {
        public float intensity = 1f;
    }
}

namespace Unity.VisualScripting
{
    public static class UnityObjectUtility
    {
        public static bool IsDestroyed(this UnityEngine.Object target) => target.destroyed;
    }
}

namespace TMPro
{
    public abstract class TMP_InputValidator : UnityEngine.ScriptableObject
    {
        public abstract char Validate(ref string text, ref int pos, char ch);
    }

    public class TMP_Dropdown : UnityEngine.MonoBehaviour
    {
        public int value;
    }

    public class TextMeshProUGUI : UnityEngine.MonoBehaviour
    {
        public string text = "";
    }
}
