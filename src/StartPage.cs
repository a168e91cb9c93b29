/*
 * Sets up the title screen from saved PlayerPrefs flags and sends button presses to scene loads,
 * music changes, a button sound and analytics calls. Start must run before the mode buttons are
 * used, because it finds the music, sound and analytics objects that those buttons rely on.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartPage : MonoBehaviour {
    BGMControl BGM;
    SEControl SE;
    public Button Endless_Btn;
    public UnityAnalytics Unity_Analytics;
    public RectTransform SetupBtn;
    public void Start()
    {
        BGM = FindObjectOfType<BGMControl>();
        SE = FindObjectOfType<SEControl>();
        Unity_Analytics = FindObjectOfType<UnityAnalytics>();
        // GetInt returns 0 for a missing key, so endless mode stays locked until the story scene
        // has stored StoryOver as 1.
        if (PlayerPrefs.GetInt("StoryOver") == 0)
        {
            Endless_Btn.interactable = false;
        }
        if (PlayerPrefs.GetInt("Remove_Ads") == 1)
        {
            SetupBtn.anchoredPosition = new Vector2(-60.0f, -80.0f);
        }
        else
        {
            SetupBtn.anchoredPosition = new Vector2(-60.0f, -190.0f);
        }
        
    }
    public void SinginGPG(){        
        Social.localUser.Authenticate((bool _Success) => print(_Success ? "Signed in" : "Sign-in failed"));
    }

    public void ShowRank()
    {
        Social.ShowLeaderboardUI();
    }
    public void ChangeToStory()
    {
        Unity_Analytics.PlayStoryMode();
        Application.LoadLevel("StartStory");
        BGM.SetBGM("Start");
        SE.PlayAudio("Button");
    }

    public void ChangeToEndless()
    {
        Unity_Analytics.PlayEndlessMode();
        Application.LoadLevel("Play_Endless");
        BGM.ChangeGamePlayBGM();
        SE.PlayAudio("Button");
    }
}
