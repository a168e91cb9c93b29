/*
 * Builds each scene's objects by hand and wires their fields directly. Register maps scene names
 * to builder methods, which Application.LoadLevel runs after dropping the objects that were not
 * kept. Loading builds the singleton and its three child scripts, which later scenes can still
 * find. Started runs one frame, so a freshly built scene's Awake and Start have run before
 * anything is looked up.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;

// Unity's part: each scene's objects as the scene would hold them, built when the scene loads.
public static class Scenes
{
    public static void Register()
    {
        Engine.Scenes["Main"] = Menu;
        Engine.Scenes["StartStory"] = StartStory;
        Engine.Scenes["Play_Endless"] = Play_Endless;
    }

    static T Add<T>(string _Name, Component _Parent = null) where T : Component, new()
    {
        // When a parent is given, the new object hangs under the parent's transform. So the
        // objects Loading adds become the loader's child transforms, in the order they are added.
        return new GameObject(_Name, _Parent?.transform).AddComponent<T>();
    }

    // The first scene: the singleton, its children off until LoadData turns them on.
    public static SingletonObject Loading()
    {
        SingletonObject loader = Add<SingletonObject>("SingletonObject");
        BGMControl bgm = Add<BGMControl>("BGM", loader);
        bgm.m_AudioSource = bgm.gameObject.AddComponent<AudioSource>();
        bgm.BGM_Clips = new[] { new AudioClip("Start"), new AudioClip("GamePlay") };
        SEControl se = Add<SEControl>("SE", loader);
        se.m_AudioSource = se.gameObject.AddComponent<AudioSource>();
        se.SE_Clips = new[] { new AudioClip("Button"), new AudioClip("Blip_Select3") };
        Add<UnityAnalytics>("Analytics", loader);
        // Children 0 to 2 are BGM, SE and Analytics. While they are off, FindObjectOfType and the
        // frame loop pass over their scripts until something turns them on again.
        for (int i = 0; i < 3; i++) loader.transform.GetChild(i).gameObject.SetActive(false);
        return loader;
    }

    static void Menu()
    {
        StartPage page = Add<StartPage>("StartPage");
        page.Endless_Btn = Add<Button>("Endless_Btn");
        page.SetupBtn = Add<RectTransform>("SetupBtn");
    }

    static void StartStory()
    {
        StoryControl story = Add<StoryControl>("StoryControl");
        Add<StorySceneControl>("StorySceneControl").Story_Control = story;
        StoryDialog dialog = Add<StoryDialog>("StoryDialog");
        dialog.Txt = Add<TextMesh>("Txt", dialog);
        dialog.NextPoint = new GameObject("NextPoint", dialog.transform);
        story.m_Dialog = dialog;
        story.M1_Json = Story("M1");
        story.M2_Json = Story("M2");
        story.M3_Json = Story("M3");
    }

    static TextAsset Story(string _Name)
    {
        // Story texts are read from a Story folder beside the running program. A missing file
        // throws while the scene is being built.
        return new TextAsset(File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "Story", _Name + ".json")));
    }

    static void Play_Endless()
    {
        StartTimer start = Add<StartTimer>("StartTimer");
        start.Player_Control = Add<PlayerControl>("Player");
        Add<TimerDisplay>("TimerDisplay").m_Slider = Add<Slider>("Slider");
        Add<BoxControl>("BoxControl").PlayerLevel = 1;
    }

    // Runs a frame, so that a newly loaded scene's scripts start, and finds T there.
    public static T Started<T>() where T : Object
    {
        // The 0.02 s step also moves the clock forward, so any coroutine that falls due within it
        // resumes during this call.
        Engine.Frame(0.02f);
        return Object.FindObjectOfType<T>();
    }
}
