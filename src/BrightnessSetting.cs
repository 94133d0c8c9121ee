/*
 * Keeps a brightness slider, a 2D light's intensity and the shared settings asset in step. Start
 * fills the slider from the stored value, and each slider change sets the light and writes the
 * value back.
 */
using UnityEngine;
using UnityEngine.UI;

public class BrightnessSetting : MonoBehaviour
{
    [SerializeField] private Slider brightnessSlider;
    [SerializeField] private UnityEngine.Rendering.Universal.Light2D brightness;
    [SerializeField] private SettingDataSO settingData;

    private void Start()
    {
        LoadBrightnessData();
    }

    public void BrightnessValueUpdate()
    {
        brightness.intensity = brightnessSlider.value;
        SaveBrightnessData();
    }

    public void SaveBrightnessData()
    {
        settingData.brightness = brightnessSlider.value;
    }

    public void LoadBrightnessData()
    {
        brightnessSlider.value = settingData.brightness;
    }
}
