using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the engine's part for the tests: makes a scene's objects and sends them their messages.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Input.ResetInputAxes();
        SceneManager.LoadScene(0);
        Time.deltaTime = 0.02f;
    }

    protected static int ActiveScene => SceneManager.GetActiveScene().buildIndex;

    protected static GameObject Make(string name, GameObject parent = null, string tag = "Untagged")
    {
        GameObject obj = new GameObject(name) { tag = tag };
        obj.transform.parent = parent?.transform;
        return obj;
    }

    /// <summary>
    /// A collider with the given tag, as the physics engine hands it to trigger messages.
    /// </summary>
    protected static Collider2D Collider(string tag) => Make(tag, null, tag).AddComponent<Collider2D>();

    /// <summary>
    /// Sends one message to each object, then ends the frame.
    /// </summary>
    protected static void Frame(string message, params GameObject[] objects)
    {
        foreach (GameObject obj in objects)
        {
            obj.SendMessage(message);
        }
        Input.NextFrame();
    }

    /// <summary>
    /// A gradient whose bands are red at 0, yellow at 0.5 and green at 1.
    /// </summary>
    protected static Gradient Bands() => new Gradient
    {
        colorKeys = new[]
        {
            new GradientColorKey(Red, 0f), new GradientColorKey(Yellow, 0.5f), new GradientColorKey(Green, 1f)
        }
    };

    protected static readonly Color Red = new Color(1f, 0f, 0f);
    protected static readonly Color Yellow = new Color(1f, 1f, 0f);
    protected static readonly Color Green = new Color(0f, 1f, 0f);
}
