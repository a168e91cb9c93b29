/*
 * Reports which game mode was started as a named custom analytics event.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class UnityAnalytics : MonoBehaviour {
    public void PlayStoryMode()
    {
        Analytics.CustomEvent("PlayStoryMode");
    }

    public void PlayEndlessMode()
    {
        Analytics.CustomEvent("PlayEndlessMode");
    }
}
