using UnityEngine;

/// <summary>
/// Plays the parent's AudioSource while an object tagged Player stays in this trigger and stops it
/// when they leave; Update checks isPlaying so the clip is not restarted every frame.
/// </summary>
public class TorchSoundTrigger : MonoBehaviour
{
    private AudioSource torchSound;
    public bool isNear;

    private void Start()
    {
        torchSound = GetComponentInParent<AudioSource>();
    }

    private void Update()
    {
        if (isNear)
        {
            if (!torchSound.isPlaying)
            {
                torchSound.Play();
            }
        }
        else
        {
            torchSound.Stop();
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
