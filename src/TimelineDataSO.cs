/*
 * Asset holding a single integer field, alreadyPlay, zero by default.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Data", menuName = "ScriptableObjects/Setting/TimelineDataStorage")]
public class TimelineDataSO : ScriptableObject
{
    public int alreadyPlay;
}
