// A plain stand-in for the Unity engine, which cannot run here: only the members that src/ and
// example/ call. There is no audio device or sign-in service, so those print instead.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    internal static List<GameObject> m_All = new();
    public string name;

    public static T FindObjectOfType<T>() where T : Object => Engine.Live<T>().FirstOrDefault();
    public static void DontDestroyOnLoad(GameObject _Target) => _Target.m_Keep = true;
}

public class GameObject : Object
{
    internal List<Component> m_Components = new();
    internal bool m_Keep;
    bool m_Active = true;
    public Transform transform;

    public GameObject(string _Name, Transform _Parent = null)
    {
        name = _Name;
        transform = AddComponent<Transform>();
        transform.m_Parent = _Parent;
        _Parent?.m_Children.Add(transform);
        m_All.Add(this);
    }

    public GameObject gameObject => this;
    public bool activeSelf => m_Active;
    internal GameObject Parent => transform.m_Parent?.gameObject;
    internal bool Active => m_Active && (Parent == null || Parent.Active);
    internal bool Kept => m_Keep || (Parent != null && Parent.Kept);
    public void SetActive(bool _Value) => m_Active = _Value;

    // Public string fields start as "", as Unity's serializer leaves them.
    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        foreach (FieldInfo field in typeof(T).GetFields().Where(_Field => _Field.FieldType == typeof(string)))
            field.SetValue(component, "");
        m_Components.Add(component);
        return component;
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
}

public class Transform : Component
{
    internal Transform m_Parent;
    internal List<Transform> m_Children = new();
    public int childCount => m_Children.Count;
    public Transform GetChild(int _Index) => m_Children[_Index];
}

public class RectTransform : Component { public Vector2 anchoredPosition; }

public struct Vector2
{
    public float x, y;
    public Vector2(float _X, float _Y) { x = _X; y = _Y; }
    public override string ToString() => $"({x}, {y})";
}

public class MonoBehaviour : Component
{
    public bool enabled = true;
    internal bool m_Awake, m_Started;
    List<(IEnumerator Routine, double Due)> m_Routines = new();

    // Runs at once to the first yield; Engine.Frame resumes it once its WaitForSeconds has passed.
    public void StartCoroutine(IEnumerator _Routine)
    {
        if (_Routine.MoveNext()) m_Routines.Add((_Routine, Engine.m_Clock + ((_Routine.Current as WaitForSeconds)?.m_Seconds ?? 0)));
    }

    internal void Resume()
    {
        foreach (var routine in m_Routines.Where(_Entry => _Entry.Due <= Engine.m_Clock).ToList())
        {
            m_Routines.Remove(routine);
            StartCoroutine(routine.Routine);
        }
    }

    internal void Once(ref bool _Done, string _Method)
    {
        if (_Done) return;
        _Done = true;
        Call(_Method);
    }

    internal void Call(string _Method) => GetType().GetMethod(_Method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
    public static void print(object _Message) => Console.WriteLine(_Message);
}

public class WaitForSeconds
{
    internal float m_Seconds;
    public WaitForSeconds(float _Seconds) { m_Seconds = _Seconds; }
}

// The host's part that Unity plays itself: scene builders by name, and the frame loop.
public static class Engine
{
    internal static double m_Clock;
    public static Dictionary<string, Action> Scenes = new();

    internal static IEnumerable<T> Live<T>() => Object.m_All.Where(_Obj => _Obj.Active).SelectMany(_Obj => _Obj.m_Components).OfType<T>();

    // Awake, Start, FixedUpdate and Update as Unity calls them, then the coroutines that are due.
    public static void Frame(float _Step)
    {
        Time.deltaTime = _Step;
        m_Clock += _Step;
        List<MonoBehaviour> live = Live<MonoBehaviour>().ToList();
        foreach (MonoBehaviour script in live) script.Once(ref script.m_Awake, "Awake");
        foreach (MonoBehaviour script in live.Where(_Script => _Script.enabled)) script.Once(ref script.m_Started, "Start");
        foreach (MonoBehaviour script in live.Where(_Script => _Script.enabled))
        {
            script.Call("FixedUpdate");
            script.Call("Update");
        }
        foreach (MonoBehaviour script in live) script.Resume();
    }

    public static void Reset()
    {
        Object.m_All.Clear();
        PlayerPrefs.m_Ints.Clear();
    }
}

public static class Time { public static float deltaTime; }
public static class Screen { public static int sleepTimeout; }

public static class Application
{
    public static int targetFrameRate;
    public static string loadedLevelName;

    // Drops every object that DontDestroyOnLoad did not keep, then builds the named scene.
    public static void LoadLevel(string _Name)
    {
        Object.m_All.RemoveAll(_Obj => !_Obj.Kept);
        loadedLevelName = _Name;
        if (Engine.Scenes.TryGetValue(_Name, out Action build)) build();
    }
}

public static class PlayerPrefs
{
    internal static Dictionary<string, int> m_Ints = new();
    public static int GetInt(string _Key) => m_Ints.GetValueOrDefault(_Key);
    public static void SetInt(string _Key, int _Value) => m_Ints[_Key] = _Value;
}

public class TextAsset : Object
{
    public string text;
    public TextAsset(string _Text) { text = _Text; }
}

public class TextMesh : Component { public string text; }

// A blank placeholder clip: a name, no sound.
public class AudioClip : Object
{
    public AudioClip(string _Name) { name = _Name; }
}

public class AudioSource : Component
{
    public AudioClip clip;
    public void Play() => PlayOneShot(clip);
    public void PlayOneShot(AudioClip _Clip) => Console.WriteLine($"[audio stand-in] {gameObject.name} plays {_Clip.name}");
}

// Signs in a local player, as Unity's own local platform does off device.
public static class Social
{
    public static LocalUser localUser = new();
    public static void ShowLeaderboardUI() => Console.WriteLine("[sign-in stand-in] leaderboard asked for");
}

public class LocalUser { public void Authenticate(Action<bool> _Callback) => _Callback(true); }
