/*
 * A chest broken open by attacks: each collider tagged PlayerAttack entering its trigger uses up
 * one of unlockTimes, and the hit after it reaches 0 opens the chest, shows the item inside and
 * plays both sounds. Example: unlockTimes 2 opens on the third hit.
 */
using UnityEngine;

public class UnlockChest : MonoBehaviour
{
    public GameObject chest;
    public Animator chestAnimator;
    public GameObject itemInside;
    public int unlockTimes;
    private AudioSource chestSound;
    private AudioSource keySound;

    private void Start()
    {
        chestSound = chest.GetComponent<AudioSource>();
        keySound = itemInside.GetComponent<AudioSource>();
    }

    public void Unlocked() 
    {
        if (unlockTimes == 0)
        {
            chestAnimator.SetBool("IsOpen", true);
            if (!chestSound.isPlaying)
            {
                chestSound.Play();
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("PlayerAttack"))
        {
            // Later hits at 0 repeat the open step; the isPlaying checks skip replaying a clip
            // that is still playing.
            if (unlockTimes != 0)
            {
                unlockTimes--;
                Debug.Log("Number of times left: " + unlockTimes);
            }
            else
            {
                Unlocked();
                Debug.Log("Chest open !");
                itemInside.SetActive(true);
                if (!keySound.isPlaying)
                {
                    keySound.Play();
                }
            }
        }
    }
}
