/*
 * Returns to the scene at build index 2 when the left mouse button is released, checked once per
 * frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EndGame : MonoBehaviour
{
    private void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            ToMainMenu();
        }
    }

    public void ToMainMenu()
    {
        SceneManager.LoadScene(2);
    }
}
