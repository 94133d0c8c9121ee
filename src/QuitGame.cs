/*
 * Closes the application; Application.Quit has no effect in the editor.
 */
using UnityEngine;

public class QuitGame : MonoBehaviour
{
    public void Quit()
    {
        Application.Quit();
    }
}
