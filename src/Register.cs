using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Register : MonoBehaviour
{
    [SerializeField] private InputField register_username;
    [SerializeField] private InputField register_password;
    [SerializeField] private InputField register_phoneNumber;

    /// <summary>
    /// Both buttons return to scene 0 without reading the input fields.
    /// </summary>
    public void SignUp()
    {
        SceneManager.LoadScene(0);
    }

    public void ToSignIn()
    {
        SceneManager.LoadScene(0);
    }
}
