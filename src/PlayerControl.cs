using UnityEngine;

/// <summary>
/// The player's input, on while enabled; the box game itself is not in this code.
/// </summary>
public class PlayerControl : MonoBehaviour {
    TimerDisplay Timer_Display;

    void Start () {
        Timer_Display = FindObjectOfType<TimerDisplay>();
    }

    public void Play()
    {
        this.enabled = true;
        Timer_Display.Play();
    }

    public void GameOver()
    {
        this.enabled = false;
        print("Game Over");
    }
}
