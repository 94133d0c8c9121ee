/*
 * Shows and changes the player's health kept in the shared PlayerDataSO. Start sets the slider
 * range from maxHealth, and Update redraws value and colour every frame, so changes made elsewhere
 * still show. PlayerHealthUpdate adds a signed amount, caps it at maxHealth, and at 0 or below
 * sets it to 0 and loads scene 13.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerHealth : MonoBehaviour
{
    [SerializeField] private Slider healthSlider;
    public PlayerDataSO playerData;
    [SerializeField] private Gradient gradient;
    [SerializeField] private Image fill;

    private void Start()
    {
        SetSliderMaxValue(playerData.maxHealth);
    }

    private void Update()
    {
        SetSliderValue(playerData.health);
        SetHealthBarColor(playerData.health);
    }

    public void SetSliderValue(int value) => healthSlider.value = value;

    public void SetSliderMaxValue(int value) => healthSlider.maxValue = value;

    public void PlayerHealthUpdate(int damage)
    {
        playerData.health += damage;
        if (playerData.health > playerData.maxHealth)
        {
            playerData.health = playerData.maxHealth;
        }
        else if (playerData.health <= 0)
        {
            playerData.health = 0;
            Debug.Log("Player is dead!");
            SceneManager.LoadScene(13);
        }
    }

    public void SetHealthBarColor(float value)
    {
        // Thresholds are absolute health values, e.g. 25 gives the low colour, 60 the middle, 90
        // the high.
        if (value <= 30)
        {
            fill.color = gradient.Evaluate(0f);
        }
        else if (value > 30 && value <= 70)
        {
            fill.color = gradient.Evaluate(0.5f);
        }
        else 
        {
            fill.color = gradient.Evaluate(1f);
        }
    }
}
