/*
 * A locked gate that opens when the player, touching its collider, releases Z while the shared key
 * list holds the required key. The collision callbacks set isOpen once the key is found and clear
 * it when the player leaves; Update then polls for Z through OpenGate.
 */
using UnityEngine;

public class GateUnlocked : MonoBehaviour
{
    public GameObject gateToCheck;
    public Animator gateAnimator;
    [SerializeField] private KeyListSO.KeyName requireKey;
    [SerializeField] private KeyListSO list;

    public bool isOpen;
    private AudioSource gateSound;

    private void Start()
    {
        gateSound = gateToCheck.GetComponent<AudioSource>();
    }

    private void Update()
    {
        if (isOpen) 
        {
            OpenGate();
        }
    }

    private void OnCollisionStay2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            Debug.Log("Player touch gate!");
            for (int i = 0; i < list.keyList.Count; ++i)
            {
                if (list.keyList[i] == requireKey) 
                {
                    isOpen = true;
                    break;
                }
            }
        }
    }

    private void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            Debug.Log("Player leave gate!");
            isOpen = false;
        }
    }

    public void OpenGate()
    {
        // GetKeyUp is true only on the frame the key is released, so this has to be polled from
        // Update every frame.
        if (Input.GetKeyUp(KeyCode.Z)) {
            gateAnimator.SetBool("IsTrigger", true);
            if (!gateSound.isPlaying)
            {
                gateSound.Play();
            }
        }
    }
}
