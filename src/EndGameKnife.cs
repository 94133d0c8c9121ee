/*
 * Loads scene 13 when the player, standing inside this object's trigger, releases Z while the
 * shared key list holds the required key. The trigger callbacks keep inRange current for objects
 * tagged Player, and Update only runs the key check while it is true.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EndGameKnife : MonoBehaviour
{
    [SerializeField] private KeyListSO.KeyName requireKey;
    [SerializeField] private KeyListSO list;
    private bool inRange;

    private void Update()
    {
        if (Input.GetKeyUp(KeyCode.Z) && inRange) 
        {
            CheckEndKey();
        }
    }

    public void CheckEndKey()
    {
        for (int i = 0; i < list.keyList.Count; ++i)
        {
            if (list.keyList[i] == requireKey)
            {
                SceneManager.LoadScene(13);
                break;
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            inRange = true;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            inRange = false;
        }
    }
}
