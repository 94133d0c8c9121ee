/*
 * Appends a new user from the three input fields to the saved user list, writes it back and
 * returns to scene 0; ToSignIn returns without saving.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Register : MonoBehaviour
{
    [SerializeField] private InputField register_username;
    [SerializeField] private InputField register_password;
    [SerializeField] private InputField register_phoneNumber;

    /// <summary>
    /// Adds the typed user to the saved users, then returns to scene 0.
    /// </summary>
    public void SignUp()
    {
        JSONSystem jsonSystem = new JSONSystem();
        // Loading first keeps earlier users, since saving replaces the whole file. A repeated
        // username is added as another entry.
        ListUser list = jsonSystem.JSONToData();
        list.lstUser.Add(new User
        {
            username = register_username.text,
            password = register_password.text,
            phoneNumber = register_phoneNumber.text
        });
        jsonSystem.DataToJSON(list);
        SceneManager.LoadScene(0);
    }

    public void ToSignIn()
    {
        SceneManager.LoadScene(0);
    }
}
