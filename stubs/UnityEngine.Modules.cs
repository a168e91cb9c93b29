// A plain stand-in for Unity's UI and analytics modules; the analytics service prints the event.
using System;

namespace UnityEngine.UI
{
    public class Button : Component { public bool interactable = true; }
    public class Slider : Component { public float value; }
}

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void CustomEvent(string _Name) => Console.WriteLine($"[analytics stand-in] event {_Name}");
    }
}
