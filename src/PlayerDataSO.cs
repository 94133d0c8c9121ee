/*
 * Shared player stats asset seeded from one static Player instance; PlayerMovement changes speed
 * and sanity at runtime, and OnDisable restores health and sanity to 100.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Data", menuName = "ScriptableObjects/Player/PlayerDataStorage")]
public class PlayerDataSO : ScriptableObject
{
    protected static Player player = new Player();

    public string playerName = player.PlayerName;
    public float moveSpeed = player.MoveSpeed;
    public float sanity = player.Sanity;
    public int health = player.Health;
    public int maxHealth = player.MaxHealth;
    public int status = player.Status;

    private void OnDisable()
    {
        health = 100;
        sanity = 100;
        Debug.Log("Player health reset.");
    }
}
