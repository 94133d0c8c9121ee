/*
 * Plays the parent's AudioSource while an object tagged Player is inside this trigger and stops it
 * once they leave. Trigger callbacks set isNear; Update starts the clip only when it is not
 * already playing, so it is not restarted every frame.
 */
using UnityEngine;

public class FountainSoundTrigger : MonoBehaviour
{
    private AudioSource fountainSound;
    public bool isNear;

    private void Start()
    {
        fountainSound = GetComponentInParent<AudioSource>();
    }

    private void Update()
    {
        if (isNear)
        {
            if (!fountainSound.isPlaying)
            {
                fountainSound.Play();
            }
        }
        else 
        {
            fountainSound.Stop();
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            isNear = true;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            isNear = false;
        }
    }
}
