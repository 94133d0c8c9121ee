/*
 * Checks the typed username and password against the users saved by JSONSystem and opens scene 2
 * on the first match; otherwise it logs a message and stays. ToSignUp opens scene 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[System.Serializable]
public class Login : MonoBehaviour
{
    [SerializeField] private InputField login_Username;
    [SerializeField] private InputField login_Password;

    private void Awake()
    {

    }

    /// <summary>
    /// Loads scene 2 when the typed username and password match a saved user.
    /// </summary>
    public void SignIn()
    {
        foreach (User user in new JSONSystem().JSONToData().lstUser)
        {
            // Both fields must match exactly, compared as plain text.
            if (user.username == login_Username.text && user.password == login_Password.text)
            {
                SceneManager.LoadScene(2);
                return;
            }
        }
        Debug.Log("Wrong username or password.");
    }

    public void ToSignUp()
    {
        SceneManager.LoadScene(1);
    }
}
