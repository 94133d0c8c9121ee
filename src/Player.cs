/*
 * Plain data object with the player's default stats, settable except name and max health;
 * PlayerDataSO copies these defaults into its fields.
 */
using UnityEngine;

public class Player
{
    protected string _playerName;
    protected float _moveSpeed;
    protected float _sanity;
    protected int _health;
    protected int _maxHealth;
    protected int _status;

    public string PlayerName { get { return _playerName; } }
    public float MoveSpeed { get { return _moveSpeed; } set { _moveSpeed = value; } }
    public float Sanity { get { return _sanity; } set { _sanity = value; } }
    public int Health { get { return _health; } set { _health = value; } }
    public int MaxHealth { get { return _maxHealth; } }
    public int Status { get { return _status; } set { _status = value; } }

    /// <summary>
    /// The speed of 3 matches the speed PlayerMovement falls back to once sanity runs out.
    /// </summary>
    public Player()
    {
        _playerName = "Sebastian Castellanos";
        _moveSpeed = 3.0f;
        _sanity = 100;
        _health = 100;
        _maxHealth = 100;
        _status = 1;
    }
}
