/*
 * Starts play by loading the scene at build index 3.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NewGame : MonoBehaviour
{
    public void StartNewGame()
    {
        SceneManager.LoadScene(3);
    }
}
