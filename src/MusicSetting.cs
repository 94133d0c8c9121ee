/*
 * Links a music slider, an AudioSource's volume and the settings asset: Start fills the slider
 * from the stored value, and each change sets the volume and writes the value back.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicSetting : MonoBehaviour
{
    [SerializeField] private Slider musicSlider;
    [SerializeField] private SettingDataSO settingData;
    [SerializeField] private AudioSource musicSource;

    private void Start()
    {
        LoadMusicData();
    }

    public void MusicValueUpdate()
    {
        musicSource.volume = musicSlider.value;
        SaveMusicData();
    }

    public void SaveMusicData()
    {
        settingData.musicVollume = musicSlider.value;
    }

    public void LoadMusicData()
    {
        musicSlider.value = settingData.musicVollume;
    }
}
