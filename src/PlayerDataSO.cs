using UnityEngine;

[CreateAssetMenu(fileName = "Data", menuName = "ScriptableObjects/Player/PlayerDataStorage")]
public class PlayerDataSO : ScriptableObject
{
    /// <summary>
    /// Default player stats; the asset values are what the game actually uses.
    /// </summary>
    protected static Player playerSO = new Player();

    public string playerName = playerSO.PlayerName;
    public float moveSpeed = playerSO.MoveSpeed;
    public float sanity = playerSO.Sanity;
    public int health = playerSO.Health;
    public int maxHealth = playerSO.MaxHealth;
    public int status = playerSO.Status;

    /// <summary>
    /// Health and sanity reset on unload; moveSpeed is left as it is.
    /// </summary>
    private void OnDisable()
    {
        health = 100;
        sanity = 100;
        Debug.Log("Player health reset.");
    }
}
