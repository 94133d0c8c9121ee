/*
 * Asset holding brightness and music volume, starting at 0.2 and 0.4.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Data", menuName = "ScriptableObjects/Setting/SettingDataStorage")]
public class SettingDataSO : ScriptableObject
{
    public float brightness = 0.2f;
    public float musicVollume = 0.4f;
}
