/*
 * Sets the parent Animator's IsAttack flag on the frame Space is pressed and clears it on every
 * other frame. Each collider tagged EnemyHealth that enters this trigger loses 10 health, and its
 * slider and colour are refreshed afterwards.
 */
using UnityEngine;

public class PlayerAttack : MonoBehaviour
{
    private Animator attackerAnimator;
    [SerializeField] private PlayerDataSO playerData;

    private void Start()
    {
        attackerAnimator = GetComponentInParent<Animator>();
    }

    private void Update()
    {
        Attack();
    }

    public void Attack()
    {
        if(Input.GetKeyDown (KeyCode.Space)) 
        {
            attackerAnimator.SetBool("IsAttack", true);
        }
        else
        {
            attackerAnimator.SetBool("IsAttack", false);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("EnemyHealth"))
        {
            EnemyHealth enemy = collision.GetComponentInChildren<EnemyHealth>();
            if (enemy != null)
            {
                // Damage is passed as a negative number because EnemyHealthUpdate adds it to the
                // current health.
                enemy.EnemyHealthUpdate(-10);
                enemy.SetSliderValue(enemy.enemyData.enemyHealth);
                enemy.SetHealthBarColor(enemy.enemyData.enemyHealth);
                Debug.Log("Hit enemy.");
            }
        }
    }
    
}
