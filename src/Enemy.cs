/*
 * Plain data object holding default enemy stats, readable only through getters; EnemyDataSO copies
 * them from one instance into its fields.
 */
using UnityEngine;

public class Enemy
{

    protected string _enemyName;
    protected int _enemyHealth;
    protected int _inflictDamage;
    protected float _moveSpeed;
    protected float _attackSpeed;
    protected int _status;

    public string EnemyName { get { return _enemyName; } }
    public int EnemyHealth { get { return _enemyHealth; } }
    public int InflictDamage { get { return _inflictDamage; } }
    public float MoveSpeed { get { return _moveSpeed; } }
    public float AttackSpeed { get { return _attackSpeed; } }
    public int Status { get { return _status; } }

    /// <summary>
    /// Health and attack speed are not set here, so they keep the default 0.
    /// </summary>
    public Enemy()
    {
        _enemyName = "Enemy";
        _inflictDamage = 10;
        _moveSpeed = 1.0f;
        _status = 1;
    }
}
