/*
 * Opens a gate while the player is inside this trigger and closes it on exit by toggling the
 * animator's IsTrigger flag; the gate's sound plays on entry unless it is already playing.
 */
using UnityEngine;

public class GateTrigger : MonoBehaviour
{
    public GameObject gate;
    public Animator gateAnimator;

    public bool isInRange;
    private AudioSource gateSound;

    private void Start()
    {
        gateSound = gate.GetComponent<AudioSource>();
    }

    private void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            gateAnimator.SetBool("IsTrigger", true);
            if (!gateSound.isPlaying)
            {
                gateSound.Play();
            }
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            gateAnimator.SetBool("IsTrigger", false);
        }
    }
}
