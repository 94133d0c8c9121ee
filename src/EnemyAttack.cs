/*
 * Damages the player while they stay in this trigger, at most once per attackSpeed seconds of
 * contact. Each hit lowers health through PlayerHealth, refreshes its slider and colour, and
 * restarts the timer.
 */
using UnityEngine;

public class EnemyAttack : MonoBehaviour
{
    [SerializeField] private EnemyDataSO enemyData;

    private float contactTime;

    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.CompareTag("PlayerHealth"))
        {
            PlayerHealth player = collision.GetComponentInChildren<PlayerHealth>();
            if (player != null)
            {
                if (enemyData.attackSpeed <= contactTime)
                {
                    player.PlayerHealthUpdate(-enemyData.inflictDamage);
                    player.SetSliderValue(player.playerData.health);
                    player.SetHealthBarColor(player.playerData.health);
                    Debug.Log("Hit player.");
                    contactTime = 0f;
                }
                else
                {
                    // Time is only added during contact and is not cleared on exit, so a partial
                    // wait carries over to the next contact.
                    contactTime += Time.deltaTime;

                }
            }
        }
    }
}
