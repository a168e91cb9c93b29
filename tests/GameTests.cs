/*
 * NUnit tests drive the game scene by scene through the frame loop and check both its state and
 * the console text it prints. SetUp clears every object and saved preference, registers the scene
 * builders again and captures console output, so each test starts from an empty world. Boot builds
 * the loader and runs frames until its load is over. Load builds a level and runs one frame, and
 * Said returns what was printed since its last call, then clears it.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NUnit.Framework;
using UnityEngine;
using static NUnit.Framework.Assert;

public class GameTests
{
    StringWriter Output;

    [SetUp]
    public void SetUp()
    {
        // Objects and PlayerPrefs live in static collections, which would carry over from one test
        // to the next without this reset.
        Engine.Reset();
        Scenes.Register();
        System.Console.SetOut(Output = new StringWriter());
    }

    static void Boot()
    {
        SingletonObject loader = Scenes.Loading();
        do Engine.Frame(0.1f); while (!loader.IsLoadOver());
    }

    static T Load<T>(string _Level) where T : Object
    {
        Application.LoadLevel(_Level);
        return Scenes.Started<T>();
    }

    string Said()
    {
        string said = Output.ToString();
        Output.GetStringBuilder().Clear();
        return said;
    }

    [Test]
    public void Loading_TurnsChildrenOnInOrderEvery03s_AndOutlivesSceneLoads()
    {
        SingletonObject loader = Scenes.Loading();
        // A zero-length frame runs Awake and Start without moving the clock, so the screen
        // settings are checked as they stand right at startup.
        Engine.Frame(0);
        AreEqual(-1, Screen.sleepTimeout);
        AreEqual(60, Application.targetFrameRate);
        List<double> times = new List<double> { 0 };
        // times starts with 0 for the moment loading began. Each later entry is the step at which
        // the next child turned on.
        for (double t = 0.01; !loader.IsLoadOver(); t += 0.01)
        {
            Engine.Frame(0.01f);
            // times.Count - 1 is the index of the next child still off, so a time is added only
            // when the children turn on in order.
            if (loader.transform.GetChild(times.Count - 1).gameObject.activeSelf) times.Add(t);
        }
        // The three children plus the starting 0 give four entries. Every gap must lie within 0.3
        // to 0.32 s, which allows for the 0.01 s step and float drift.
        AreEqual(4, times.Count);
        That(times.Skip(1).Zip(times, (_Now, _Before) => _Now - _Before), Is.All.InRange(0.3, 0.32));
        Application.LoadLevel("Main");
        IsNotNull(Scenes.Started<UnityAnalytics>());
    }

    [Test]
    public void Menu_LocksEndlessUntilStoryOver_AndPlacesSetupByRemoveAds()
    {
        StartPage page = Load<StartPage>("Main");
        IsFalse(page.Endless_Btn.interactable);
        // With no saved keys, the endless button is locked and the setup button sits at (-60,
        // -190). Setting both keys to 1 and loading again unlocks it and moves setup to (-60,
        // -80).
        AreEqual(new Vector2(-60, -190), page.SetupBtn.anchoredPosition);
        PlayerPrefs.SetInt("StoryOver", 1);
        PlayerPrefs.SetInt("Remove_Ads", 1);
        page = Load<StartPage>("Main");
        IsTrue(page.Endless_Btn.interactable);
        AreEqual(new Vector2(-60, -80), page.SetupBtn.anchoredPosition);
    }

    [Test]
    public void Menu_OpensStoryAndEndlessModes_SignsIn()
    {
        Boot();
        Load<StartPage>("Main").ChangeToStory();
        // The trailing newline makes the check match the Start clip exactly rather than a longer
        // name that begins with it.
        That(Said(), Does.Contain("event PlayStoryMode").And.Contain("BGM plays Start\n").And.Contain("SE plays Button"));
        IsNotNull(Scenes.Started<StoryDialog>());
        StartPage page = Load<StartPage>("Main");
        page.ChangeToEndless();
        That(Said(), Does.Contain("event PlayEndlessMode").And.Contain("BGM plays GamePlay").And.Contain("SE plays Button"));
        IsNotNull(Scenes.Started<TimerDisplay>());
        page.SinginGPG();
        page.ShowRank();
        That(Said(), Does.Contain("Signed in").And.Contain("leaderboard asked for"));
    }

    [Test]
    public void Story_StartsM1ToM3Only_TypesOnceDue_BreaksEvery36Bytes_SkipsToTheEnd()
    {
        Boot();
        StorySceneControl scene = Load<StorySceneControl>("StartStory");
        StoryDialog dialog = Scenes.Started<StoryDialog>();
        scene.Story_Control.SetStory(3);
        IsNull(dialog.StoryList);
        // SetStory(3) leaves StoryList null, while 0, 1 and 2 each give a different, non-empty
        // target text.
        That(Enumerable.Range(0, 3).Select(i => { scene.Story_Control.SetStory(i); return dialog.Target_Str; }), Is.All.Not.Empty.And.Unique);
        scene.PlayDialog();
        Said();
        // After 0.05 s one character shows and after 0.06 s two, with one Blip_Select3 sound for
        // each, counted since the Said call above.
        Engine.Frame(0.03f);
        Engine.Frame(0.02f);
        AreEqual("早", dialog.Txt.text);
        Engine.Frame(0.01f);
        AreEqual("早安", dialog.Txt.text);
        AreEqual(2, Said().Split("Blip_Select3").Length - 1);
        scene.skip();
        AreEqual(dialog.Target_Str, dialog.Txt.text);
        // A 37-character ASCII line breaks after 36 characters. A line of 13 three-byte UTF-8
        // characters breaks after 12, since 12 x 3 = 36 bytes. The first skip finishes the typing
        // and the second moves on.
        dialog.StoryStart(new List<StoryData> { new StoryData { Info = new string('a', 37) }, new StoryData { Info = new string('字', 13) } });
        AreEqual(new string('a', 36) + "\na", dialog.Target_Str);
        scene.skip();
        scene.skip();
        AreEqual(new string('字', 12) + "\n字", dialog.Target_Str);
        scene.skip();
        // Skipping past the last line hides the text; HideDialog later also empties it.
        IsFalse(dialog.Txt.gameObject.activeSelf);
        scene.show();
        IsTrue(dialog.Txt.gameObject.activeSelf);
        scene.HideDialog();
        IsEmpty(dialog.Txt.text);
    }

    [Test]
    public void StoryScene_EndsTheStory_AndChangesScenes()
    {
        Boot();
        StorySceneControl scene = Load<StorySceneControl>("StartStory");
        scene.ChangeToStoryPlay();
        AreEqual("Play_Story", Application.loadedLevelName);
        StringAssert.Contains("BGM plays GamePlay", Said());
        scene.EndStoryOver();
        scene.ChangeToMain();
        IsTrue(Scenes.Started<StartPage>().Endless_Btn.interactable);
        StringAssert.Contains("BGM plays Start", Said());
    }

    [Test]
    public void Endless_TapStartsTheBudget_ThatDrainsByLevel_AndEndsTheGameOnce()
    {
        StartTimer start = Load<StartTimer>("Play_Endless");
        TimerDisplay budget = Object.FindObjectOfType<TimerDisplay>();
        Object.FindObjectOfType<BoxControl>().PlayerLevel = 3;
        start.StartPlayTimer();
        AreEqual(3, start.Timer);
        IsFalse(start.Player_Control.enabled);
        start.TapStart();
        IsTrue(start.Player_Control.enabled);
        IsFalse(start.gameObject.activeSelf);
        Engine.Frame(1);
        // At level 3 one 1 s frame leaves (60 - 2.8) / 60 on the slider. One AddTime then adds
        // 0.25 s, giving (60 - 2.55) / 60.
        AreEqual((60 - 2.8f) / 60, budget.m_Slider.value, 1e-5);
        budget.AddTime();
        AreEqual((60 - 2.55f) / 60, budget.m_Slider.value, 1e-5);
        // Twenty more AddTime calls leave the slider at exactly 1, so the budget is capped. Pause
        // keeps the following 1 s frame from draining it.
        for (int i = 0; i < 20; i++) budget.AddTime();
        budget.Pause();
        Engine.Frame(1);
        AreEqual(1, budget.m_Slider.value);
        budget.Play();
        for (int i = 0; i < 5000; i++) Engine.Frame(0.01f);
        // From full, 60 / 2.8, about 21.43 s, drains at level 3; the first second brings the total
        // to about 22.43, within one 0.01 s step.
        AreEqual(1 + 60 / 2.8f, budget.TotalTimer, 0.011);
        // Frames that run after the budget is empty must not print Game Over a second time.
        AreEqual(1, Said().Split("Game Over").Length - 1);
        budget.ResetTimer();
        AreEqual(1, budget.m_Slider.value);
    }
}
