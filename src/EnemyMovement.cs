/*
 * Drives the parent's NavMeshAgent toward a target each frame and feeds the normalised direction
 * to the parent's Animator. Start turns off the agent's rotation and up-axis updates so it does
 * not rotate the object, and copies the move speed from the enemy data. The IsMoving flag is
 * always set true.
 */
using UnityEngine;
using UnityEngine.AI;

public class EnemyMovement : MonoBehaviour
{
    [SerializeField] private EnemyDataSO enemyData;
    [SerializeField] private Transform target;

    private Animator enemyAnimator;
    private Vector3 enemyDirection;
    private NavMeshAgent agent;

    private void Start()
    {
        enemyAnimator = GetComponentInParent<Animator>();
        agent = GetComponentInParent<NavMeshAgent>();
        agent.updateRotation = false;
        agent.updateUpAxis = false;
        agent.speed = enemyData.moveSpeed;
    }

    private void Update()
    {
        enemyDirection = (target.position - transform.parent.position).normalized;
        agent.SetDestination(target.position);
        SetEnemyAnimator(enemyDirection, true);
    }

    private void SetEnemyAnimator(Vector3 enemyDirection, bool inRange) 
    {
        enemyAnimator.SetFloat("Horizontal", enemyDirection.x);
        enemyAnimator.SetFloat("Vertical", enemyDirection.y);
        enemyAnimator.SetBool("IsMoving", inRange);
    }
}
