/*
 * Unlocks the boss key in two stages, polled every physics step: once all four torches are
 * inactive, each guardian that still exists is switched on, and once all three guardians are
 * destroyed the key object is activated. Progress is read from the scene objects themselves, so no
 * counter is kept.
 */
using Unity.VisualScripting;
using UnityEngine;

public class BossLevelConfig : MonoBehaviour
{
    bool active;
    [SerializeField] private KeyListSO.KeyName requireKey;
    [SerializeField] private KeyListSO keyListSO;
    [SerializeField] private GameObject bossKey;
    [SerializeField] private GameObject enemyHealth;
    [SerializeField] private GameObject enemyHealth_2;
    [SerializeField] private GameObject enemyHealth_3;
    [SerializeField] private GameObject torch_1;
    [SerializeField] private GameObject torch_2;
    [SerializeField] private GameObject torch_3;
    [SerializeField] private GameObject torch_4;

    private void FixedUpdate()
    {
        ActiveCondition(enemyHealth);
        ActiveCondition(enemyHealth_2);
        ActiveCondition(enemyHealth_3);
        CheckAllEnemy();
    }

    public void ActiveCondition(GameObject enemy)
    {
        // IsDestroyed comes from Unity.VisualScripting and tests Unity's destroyed state, so a
        // guardian already killed is skipped rather than reactivated.
        if (!torch_1.activeInHierarchy && !torch_2.activeInHierarchy && !torch_3.activeInHierarchy && !torch_4.activeInHierarchy &&
            !enemy.IsDestroyed())
        {
            enemy.SetActive(true);
        }
    }

    public void CheckAllEnemy()
    {
        if (enemyHealth.IsDestroyed() && enemyHealth_2.IsDestroyed() && enemyHealth_3.IsDestroyed()
            && bossKey.activeInHierarchy == false)
        {
            bossKey.SetActive(true);
        }
    }
}
