/*
 * Drives the account scripts on the stub engine: Register saving typed users to the JSON store and
 * returning to scene 0, Login opening scene 2 only for a saved username and password, a write and
 * read through JSONSystem, the phone number validator and the dropdown sample. Each typed field is
 * an InputField set on a private member with SetField, as scene loading does. The constructor
 * deletes the store file, and xUnit builds a new instance for every test, so no test sees users
 * saved by another.
 */
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class AccountTests : SceneTest
{
    private static readonly string StoreFile = Application.dataPath + "/JSONData.json";

    public AccountTests()
    {
        File.Delete(StoreFile);
    }

    private static InputField Field(string text)
    {
        InputField field = Make("Field").AddComponent<InputField>();
        field.text = text;
        return field;
    }

    private static void SignUp(string username, string password, string phoneNumber)
    {
        Make("SignUp").AddComponent<Register>()
            .SetField("register_username", Field(username))
            .SetField("register_password", Field(password))
            .SetField("register_phoneNumber", Field(phoneNumber))
            .SignUp();
    }

    private static Login LoginAs(string username, string password) => Make("SignIn").AddComponent<Login>()
        .SetField("login_Username", Field(username))
        .SetField("login_Password", Field(password));

    [Fact]
    public void SignUpAddsEachTypedUserToTheStoreAndReturnsToSignIn()
    {
        // Scene 1 is loaded first so that the 0 asserted after the two sign-ups shows a change;
        // both users come back in sign-up order.
        SceneManager.LoadScene(1);
        SignUp("ana", "pw1", "(512) 345-6789");
        SignUp("bo", "pw2", "(111) 222-3333");

        Assert.Equal(0, ActiveScene);
        Assert.Equal(new[] { "ana:(512) 345-6789", "bo:(111) 222-3333" },
            new JSONSystem().JSONToData().lstUser.Select(user => user.username + ":" + user.phoneNumber));

        // Same check for ToSignIn, called on a Register whose fields were never set.
        SceneManager.LoadScene(1);
        Make("SignUp").AddComponent<Register>().ToSignIn();
        Assert.Equal(0, ActiveScene);
    }

    [Fact]
    public void SignInLoadsTheMainMenuOnlyForASavedUsernameAndPassword()
    {
        // Only ana with secret is saved; the wrong password and the unknown name both leave the
        // scene at 0.
        SignUp("ana", "secret", "");

        LoginAs("ana", "wrong").SignIn();
        Assert.Equal(0, ActiveScene);
        LoginAs("nobody", "secret").SignIn();
        Assert.Equal(0, ActiveScene);
        LoginAs("ana", "secret").SignIn();
        Assert.Equal(2, ActiveScene);

        // With empty fields, ToSignUp is still expected to open scene 1.
        LoginAs("", "").ToSignUp();
        Assert.Equal(1, ActiveScene);
    }

    [Fact]
    public void StoreIsEmptyWithoutAFileAndReadsBackWhatItWrote()
    {
        JSONSystem store = new JSONSystem();
        Assert.Empty(store.JSONToData().lstUser);

        // Two users with every field set, so the read-back shows both order and all three fields
        // survive.
        ListUser list = new ListUser();
        list.lstUser.Add(new User { username = "ana", password = "pw", phoneNumber = "1" });
        list.lstUser.Add(new User { username = "bo", password = "pw2", phoneNumber = "2" });
        store.DataToJSON(list);

        Assert.Equal(new[] { "ana pw 1", "bo pw2 2" },
            store.JSONToData().lstUser.Select(user => $"{user.username} {user.password} {user.phoneNumber}"));
    }

    [Fact]
    public void PhoneValidatorFormatsDigitsAsTypedAndRefusesOthers()
    {
        TMP_InputValidator validator = ScriptableObject.CreateInstance<TMP_PhoneNumberValidator>();
        string text = "";
        int pos = 0;
        // Each digit is returned as accepted while the validator inserts the brackets, space and
        // dash itself; the caret ends at 14, the length of the formatted text.
        foreach (char digit in "5123456789")
        {
            Assert.Equal(digit, validator.Validate(ref text, ref pos, digit));
        }
        Assert.Equal("(512) 345-6789", text);
        Assert.Equal(14, pos);

        text = "(51";
        pos = 3;
        // A letter gives char 0 and leaves both text and caret as they were.
        Assert.Equal((char)0, validator.Validate(ref text, ref pos, 'a'));
        Assert.Equal("(51", text);
        Assert.Equal(3, pos);
    }

    [Fact]
    public void DropdownSampleShowsBothIndicesOrTheErrorWithNothingChosen()
    {
        TextMeshProUGUI label = Make("Label").AddComponent<TextMeshProUGUI>();
        TMP_Dropdown plain = Make("Plain").AddComponent<TMP_Dropdown>();
        TMP_Dropdown withPlaceholder = Make("Placeholder").AddComponent<TMP_Dropdown>();
        DropdownSample sample = Make("Sample").AddComponent<DropdownSample>()
            .SetField("text", label).SetField("dropdownWithoutPlaceholder", plain).SetField("dropdownWithPlaceholder", withPlaceholder);

        plain.value = 2;
        withPlaceholder.value = 1;
        sample.OnButtonClick();
        Assert.Equal("Selected values:\n2 - 1", label.text);

        // On the placeholder dropdown, -1 means nothing is chosen, and the label shows the error
        // instead of the indices.
        withPlaceholder.value = -1;
        sample.OnButtonClick();
        Assert.Equal("Error: Please make a selection", label.text);
    }
}
