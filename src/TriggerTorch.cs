/*
 * Lights a torch once: while the player is in its trigger a help dialogue shows, and releasing Z
 * sets IsBurn on the parent Animator. BurnTorch then deactivates the object holding this collider,
 * which is this same object, so its Update and trigger callbacks stop.
 */
using UnityEngine;

public class TriggerTorch : MonoBehaviour
{
    private Animator torchAnimator;
    private Collider2D activateCollider;
    [SerializeField] private GameObject HelpDialogue;
    /// <summary>
    /// Guards against lighting twice; ticking it in the inspector makes the torch start as already
    /// lit.
    /// </summary>
    [SerializeField] private bool isActive;
    [SerializeField] private bool inRange;

    private void Start()
    {
        torchAnimator = GetComponentInParent<Animator>();
        activateCollider = GetComponent<Collider2D>();
    }

    private void Update()
    {
        // Input => Z
        if (Input.GetKeyUp(KeyCode.Z) && inRange)
        {
            BurnTorch();
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            inRange = true;
            HelpDialogue.SetActive(true);
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            inRange = false;
            HelpDialogue.SetActive(false);
        }
    }

    public void BurnTorch()
    {
        if (!isActive)
        {
            isActive = true;
            activateCollider.gameObject.SetActive(false);
            torchAnimator.SetBool("IsBurn", true);
        }
    }
}
