/*
 * Shared enemy stats asset whose field defaults are copied from one static Enemy instance;
 * OnDisable puts health back to 100.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Data", menuName = "ScriptableObjects/Enemy/EnemyDataStorage")]
public class EnemyDataSO : ScriptableObject
{
    protected static Enemy enemy = new Enemy();

    public string enemyName = enemy.EnemyName;
    public int enemyHealth = enemy.EnemyHealth;
    public int inflictDamage = enemy.InflictDamage;
    public float moveSpeed = enemy.MoveSpeed;
    public float attackSpeed = enemy.AttackSpeed;
    public int status = enemy.Status;

    private void OnDisable()
    {
        enemyHealth = 100;
        Debug.Log("Enemy health reset.");
    }
}
