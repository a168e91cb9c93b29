/*
 * Base for dialog scripts: it holds the story lines and a sound-effect player that Init finds, and
 * leaves start, skip, hide and show to subclasses.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class DialogClass : MonoBehaviour {
    public List<StoryData> StoryList;
    public SEControl SE;

    protected void Init()
    {
        SE = FindObjectOfType<SEControl>();
    }

    public abstract void StoryStart(List<StoryData> _Data);
    public abstract void Skip();
    public abstract void Hide();
    public abstract void show();
}
