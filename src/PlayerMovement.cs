/*
 * Moves the parent Rigidbody2D from the Horizontal and Vertical axes each physics step, drives the
 * walk animation, and trades sanity for speed while Left Shift is held. Start places the parent at
 * the stored start position. Each step moves with the input and speed from the previous step, then
 * reads new input and sets the next speed.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    [SerializeField] private Rigidbody2D rb;
    [SerializeField] private Animator animator;
    [SerializeField] private Vector2 movement;
    public PlayerDataSO playerData;
    public PlayerVectorValuesSO startPosition;

    private void Start()
    {
        rb = GetComponentInParent<Rigidbody2D>();
        animator = GetComponentInParent<Animator>();
        transform.parent.position = startPosition.playerVector;
    }

    private void FixedUpdate()
    {
        SetPlayerMovement();
        PlayerMovementUpdate();
        PlayerRunning();
    }

    public void SetPlayerMovement()
    {
        rb.MovePosition(rb.position + movement * playerData.moveSpeed * Time.deltaTime);
    }

    public void PlayerMovementUpdate()
    {
        movement.x = Input.GetAxisRaw("Horizontal");
        movement.y = Input.GetAxisRaw("Vertical");
        if (movement.Equals(Vector2.zero))
        {
            animator.SetBool("IsMoving", false);
        }
        else
        {
            animator.SetFloat("Horizontal", movement.x);
            animator.SetFloat("Vertical", movement.y);
            animator.SetBool("IsMoving", true);
        }
    }

    public void PlayerRunning()
    {
        if (Input.GetKey(KeyCode.LeftShift))
        {
            if (playerData.sanity > 0)
            {
                playerData.moveSpeed = 5.0f;
                // Running drops sanity by 0.3 per physics step, so from 100 it lasts about 334
                // steps before the speed falls back to 3.
                playerData.sanity -= 0.3f;
            }
            else 
            {
                playerData.moveSpeed = 3.0f;
                playerData.sanity = 0f;
            }
            
        }
        else 
        {
            playerData.moveSpeed = 4.0f;
            // Sanity can end just above 100, since 0.3 is added whenever it is below 100.
            if (playerData.sanity < 100) 
            {
                playerData.sanity += 0.3f;
            }
        }
    }
}
