/*
 * Mirrors the player's sanity on a 0 to 100 slider every frame, colouring the fill with the
 * gradient's top end while any sanity remains and its bottom end at 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerSanity : MonoBehaviour
{
    [SerializeField] private Slider sanitySlider;
    [SerializeField] private Gradient gradient;
    [SerializeField] private Image fill;
    public PlayerDataSO playerData;

    private void Start()
    {
        SetSliderMaxValue(100);
    }

    private void Update()
    {
        SetSliderValue(playerData.sanity);
        SetSanityBarColor(playerData.sanity);
    }

    public void SetSliderValue(float value) => sanitySlider.value = value;

    public void SetSliderMaxValue(int value) => sanitySlider.maxValue = value;

    public void SetSanityBarColor(float value)
    {
        // There is no middle band; any value above 0 gets the full colour.
        if(value > 0)
        {
            fill.color = gradient.Evaluate(1f);
        }
        else
        {
            fill.color = gradient.Evaluate(0);
        }
    }
}
