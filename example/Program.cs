// Plays the game through once on the engine stand-in, as a player would, printing what each step shows.
using System;
using UnityEngine;

Scenes.Register();
SingletonObject loader = Scenes.Loading();
// The do-while runs at least one frame, so the loader's Awake and Start run before IsLoadOver is
// first asked; frames of 0.1 s go on until it reports true.
do Engine.Frame(0.1f); while (!loader.IsLoadOver());
Console.WriteLine($"Loaded: sleep {Screen.sleepTimeout}, {Application.targetFrameRate} fps");

Application.LoadLevel("Main");
// Started runs one frame so the new page's scripts have started before its buttons are read.
StartPage page = Scenes.Started<StartPage>();
Console.WriteLine($"Main: endless open {page.Endless_Btn.interactable}, setup at {page.SetupBtn.anchoredPosition}");
page.SinginGPG();
page.ShowRank();

page.ChangeToStory();
StorySceneControl story = Scenes.Started<StorySceneControl>();
StoryDialog dialog = GameObject.FindObjectOfType<StoryDialog>();
story.PlayDialog();
int last = dialog.StoryList.Count - 1;
for (int i = 0; i <= last; i++)
{
    // The first and last lines are read to the end; a tap finishes the others.
    Engine.Frame(0.03f);
    if (i == 0 || i == last)
        while (dialog.Current_Str != dialog.Target_Str) Engine.Frame(0.03f);
    else
        story.skip();
    Console.WriteLine($"{Application.loadedLevelName} {dialog.StoryList[i].Characther}:\n{dialog.Txt.text}");
    // This second skip moves on to the next line; a skip while a line is still typing only
    // completes it.
    story.skip();
}
story.EndStoryOver();
story.ChangeToMain();
page = Scenes.Started<StartPage>();
Console.WriteLine($"{Application.loadedLevelName}: endless open {page.Endless_Btn.interactable}");

page.ChangeToEndless();
StartTimer start = Scenes.Started<StartTimer>();
TimerDisplay budget = GameObject.FindObjectOfType<TimerDisplay>();
start.StartPlayTimer();
Console.WriteLine($"{Application.loadedLevelName}: countdown {start.Timer}, input {start.Player_Control.enabled}");
start.TapStart();
Console.WriteLine($"Tap: countdown {start.gameObject.activeSelf}, input {start.Player_Control.enabled}");
// frame counts from 1, so at 0.02 s a frame, frame 500 falls 10 s into play and every 250th frame
// prints at 5 s intervals. The loop stops once the budget stops playing.
for (int frame = 1; budget.IsPlaying; frame++)
{
    Engine.Frame(0.02f);
    if (frame == 500) for (int box = 0; box < 4; box++) budget.AddTime();
    if (frame % 250 == 0) Console.WriteLine($"Play time {budget.TotalTimer:0.0} s, slider {budget.m_Slider.value:0.00}");
}
Console.WriteLine($"Played {budget.TotalTimer:0.00} s at level 1, 4 x AddTime");
