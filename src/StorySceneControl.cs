/*
 * Handles the story scene's buttons. It loads the play or main scene with matching music, records
 * story completion in PlayerPrefs, and forwards dialog requests to the story controller.
 * PlayDialog always starts story 0.
 */
using UnityEngine;

public class StorySceneControl : MonoBehaviour {
    public StoryControl Story_Control;
    BGMControl BGM;
    SEControl SE;

    public void Start()
    {
        BGM =FindObjectOfType<BGMControl>();
        SE = FindObjectOfType<SEControl>();
    }
    public void ChangeToStoryPlay()
    {
        Application.LoadLevel("Play_Story");
        BGM.ChangeGamePlayBGM();
    }

    public void ChangeToMain()
    {
        Application.LoadLevel("Main");
        BGM.SetBGM("Start");
    }

    public void EndStoryOver()
    {
        // The title screen reads this flag to unlock the endless mode button.
        PlayerPrefs.SetInt("StoryOver", 1);
    }

    public void PlayDialog()
    {
        Story_Control.SetStory(0);
    }

    public void skip()
    {
        Story_Control.skip();
    }

    public void HideDialog()
    {
        Story_Control.HideDialog();
    }

    public void show()
    {
        Story_Control.show();
    }
}
