/*
 * Asset holding the keys collected so far, kept free of duplicates by AddKey.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "Data", menuName = "ScriptableObjects/Keys/KeyList", order = 1)]
public class KeyListSO : ScriptableObject
{
    public List<KeyName> keyList;

    private void Awake()
    {
        // Creates the list if serialization left it null.
        if(keyList == null)
        {
            keyList = new List<KeyName>();
        }
    }

    public void AddKey(KeyName name)
    {
        if (!keyList.Contains(name))
        {
            keyList.Add(name);
        }
    }

    public void RemoveKey(KeyName name)
    {
        // Remove drops only the first match, which is the only one while AddKey prevents
        // duplicates.
        if (keyList.Contains(name))
        {
            keyList.Remove(name);
        }
    }
    public enum KeyName
    {
        Level_1_Key,
        Level_2_Key,
        Level_3_Key
    }
}
