/*
 * Lets the intro cutscene play only once per session: a flag on a shared ScriptableObject decides
 * at Start whether the director's object is enabled, is set once playback begins, and is cleared
 * on quit.
 */
using UnityEngine;
using UnityEngine.Playables;

public class TimelineSystem : MonoBehaviour
{
    [SerializeField] private TimelineDataSO timelineData;

    [SerializeField] private PlayableDirector director;

    private void Start()
    {
        if (timelineData.alreadyPlay == 0)
        {
            director.gameObject.SetActive(true);
        }
        else
        {
            director.gameObject.SetActive(false);
        }
    }

    void Update()
    {
        if (director.state == PlayState.Playing)
        {
            timelineData.alreadyPlay = 1;
        }
    }

    private void OnApplicationQuit()
    {
        timelineData.alreadyPlay = 0;
    }
}
