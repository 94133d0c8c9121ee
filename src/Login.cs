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
    /// Loads scene 2 whatever is typed in the fields.
    /// </summary>
    public void SignIn()
    {
        SceneManager.LoadScene(2);
    }

    /// <summary>
    /// Build index 1 is the sign-up scene.
    /// </summary>
    public void ToSignUp()
    {
        SceneManager.LoadScene(1);
    }
}
