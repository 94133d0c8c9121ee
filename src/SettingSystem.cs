/*
 * Applies the stored brightness and volume every frame, and moves between the settings scene (14),
 * the help scene (15) and the scene settings was opened from. GoToSetting stores the current build
 * index in PlayerPrefs so BackToPreviousScene can still return to it after the scene load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SettingSystem : MonoBehaviour
{
    [SerializeField] private SettingDataSO settingData;
    [SerializeField] private UnityEngine.Rendering.Universal.Light2D brightness;
    private int settingIndex;
    private int helpIndex;
    private int backToScene;

    private void Start()
    {
        settingIndex = 14;
        helpIndex = 15;
    }

    private void Update()
    {
        LoadData();
    }

    public void LoadData()
    {
        brightness.intensity = settingData.brightness;
        // AudioListener.volume is the global volume, so this setting scales every sound, not only
        // music.
        AudioListener.volume = settingData.musicVollume;
    }

    public void GoToSetting()
    {
        backToScene = SceneManager.GetActiveScene().buildIndex;
        Debug.Log(backToScene);
        PlayerPrefs.SetInt("SettingToPreviousScene", backToScene);
        SceneManager.LoadScene(settingIndex);
    }

    public void GoToHelp()
    {
        SceneManager.LoadScene(helpIndex);
    }

    public void BackToSetting()
    {
        SceneManager.LoadScene(settingIndex);
    }

    public void BackToPreviousScene()
    {
        // With no stored value GetInt returns 0, so this loads scene 0.
        backToScene = PlayerPrefs.GetInt("SettingToPreviousScene");
        Debug.Log(backToScene);
        SceneManager.LoadScene(backToScene);
    }
}
