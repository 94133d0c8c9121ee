/*
 * A lever that opens a gate: while the player is in its trigger a help dialogue shows, and
 * pressing Z sets IsTrigger on both the lever and gate animators and plays the gate's sound. The
 * isTrigger flag makes this a one-time action, so later presses do nothing.
 */
using UnityEngine;

public class GateLevelTrigger : MonoBehaviour
{
    [SerializeField] private GameObject gateLevel;
    [SerializeField] private Animator gateLevelAnimator;
    [SerializeField] private GameObject gate;
    [SerializeField] private Animator gateAnimator;
    [SerializeField] private GameObject HelpDialogue;
    /// <summary>
    /// Serialized, so a value ticked in the inspector starts the lever as already used.
    /// </summary>
    [SerializeField] private bool isTrigger;
    [SerializeField] private bool isInRange;
    private AudioSource gateSound;

    private void Start()
    {
        // The sound is taken from the gate object rather than from this one.
        gateSound = gate.GetComponent<AudioSource>();
    }

    private void Update()
    {
        if (isInRange && Input.GetKeyDown(KeyCode.Z))
        {
            GateLevelOnTrigger();
        }
    }

    public void GateLevelOnTrigger()
    {
        if (!isTrigger)
        {
            isTrigger = true;
            gateLevelAnimator.SetBool("IsTrigger", isTrigger);
            Debug.Log("Level is trigger!");
            gateAnimator.SetBool("IsTrigger", isTrigger);
            Debug.Log("Gate is open !");
            if (!gateSound.isPlaying)
            {
                gateSound.Play();
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            isInRange = true;
            HelpDialogue.SetActive(true);
            Debug.Log("Player is in range!");
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            HelpDialogue.SetActive(false);
            isInRange = false;
        }
    }
}
