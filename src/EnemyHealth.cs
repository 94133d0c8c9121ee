/*
 * Runs an enemy's health bar: it applies damage to the EnemyDataSO, keeps the slider and fill
 * colour in line with it, and moves the slider each frame to the screen point above its parent.
 * Health is clamped to 0 to 100, and reaching 0 destroys the parent object. Callers such as
 * PlayerAttack change health first, then refresh slider and colour.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyHealth : MonoBehaviour
{
    /// <summary>
    /// This is an asset, so every enemy referencing the same asset shares one health value.
    /// </summary>
    public EnemyDataSO enemyData;

    [SerializeField] private Slider healthSlider;
    [SerializeField] private Gradient gradient;
    [SerializeField] private Image fill;
    [SerializeField] private Vector3 offset;

    private void Start()
    {
        // The slider found among the children replaces any slider set in the inspector.
        healthSlider = GetComponentInChildren<Slider>();
        SetSliderMaxValue(100);
        SetSliderValue(enemyData.enemyHealth);
        SetHealthBarColor(enemyData.enemyHealth);
    }

    private void Update()
    {
        SetHealthBarActive();
    }

    public void SetSliderValue(int value) => healthSlider.value = value;

    public void SetSliderMaxValue(int value) => healthSlider.maxValue = value;

    public void EnemyHealthUpdate(int damage)
    {
        enemyData.enemyHealth += damage;
        if (enemyData.enemyHealth > 100)
        {
            enemyData.enemyHealth = 100;
        }
        else if (enemyData.enemyHealth <= 0)
        {
            enemyData.enemyHealth = 0;
            Debug.Log("Enemy is dead!");
            Destroy(transform.parent.gameObject);
        }
    }

    public void SetHealthBarColor(float value)
    {
        // Thresholds are absolute: 30 gives the low end (0), 50 the middle (0.5), 71 the high end
        // (1).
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

    public void SetHealthBarActive()
    {
        healthSlider.transform.position = Camera.main.WorldToScreenPoint(transform.parent.position + offset);
    }
}
