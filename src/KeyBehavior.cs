/*
 * A key pickup: while the player is in its trigger, releasing Z adds this key to the shared list
 * and hides the object. On quit it empties the list so keys do not stay in the asset between
 * sessions.
 */
using UnityEngine;

public class KeyBehavior : MonoBehaviour
{
    [SerializeField] private KeyListSO.KeyName keyName;
    [SerializeField] private KeyListSO list;
    [SerializeField] private bool inZone;

    private void Update()
    {
        if (inZone && Input.GetKeyUp(KeyCode.Z))
        {
            list.AddKey(keyName);
            Debug.Log("Key add !");
            gameObject.SetActive(false);
            Debug.Log("Player have taked key !");
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            inZone = true;
            Debug.Log("Player touch key !");
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            inZone = false;
            Debug.Log("Player out!");
        }
    }

    private void OnApplicationQuit()
    {
        // ToArray takes a copy, because removing from the list while enumerating it directly would
        // throw.
        foreach (KeyListSO.KeyName key in list.keyList.ToArray())
        {
            list.RemoveKey(key);
        }
    }
}
