/*
 * Shows a start prompt that turns off player input, then on a tap calls the player's Play and
 * hides itself.
 */
using UnityEngine;

public class StartTimer : MonoBehaviour {
    public float Timer;
    public PlayerControl Player_Control;

    public void StartPlayTimer()
    {
        this.gameObject.SetActive(true);
        this.enabled = true;
        Timer = 3;
        Player_Control.enabled = false;
    }

    public void TapStart()
    {
        Player_Control.Play();
        this.gameObject.SetActive(false);
    }
}
