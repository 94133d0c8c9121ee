/*
 * Asset storing the position PlayerMovement moves the player to on Start.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Data", menuName = "ScriptableObjects/Player/PlayerPositionStorage")]
public class PlayerVectorValuesSO : ScriptableObject
{
    public Vector2 playerVector = Vector2.zero;
}
