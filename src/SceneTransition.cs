/*
 * Sends the player to another scene on touching this trigger, first writing a preset spawn
 * position into a shared ScriptableObject that outlives the scene load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneTransition : MonoBehaviour
{
    public GameObject transitionPoint;
    public int sceneIndex;
    public PlayerVectorValuesSO vectorStorage;
    public Vector2 playerPosition;

    public void ChangeScene(int index)
    {
        SceneManager.LoadScene(index);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            vectorStorage.playerVector = playerPosition;
            ChangeScene(sceneIndex);
            Debug.Log($"Scene {sceneIndex} load.");
        }
    }

    private void OnApplicationQuit()
    {
        // Clearing the stored vector on quit keeps the next session from starting at a stale
        // position.
        vectorStorage.playerVector = Vector2.zero;
        Debug.Log("Player position reset.");
    }
}
