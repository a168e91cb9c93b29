/*
 * Runs a 60-second countdown shown on a slider as a fraction of 60, which drains faster at higher
 * player levels and ends the game at zero. AddTime refills it by a quarter second, up to the cap.
 * TotalTimer counts time played while IsPlaying is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimerDisplay : MonoBehaviour {
    float Timer;
    public Slider m_Slider;
    public bool IsPlaying;

    public PlayerControl Player_Control;
    public BoxControl Box_Control;
    public float TotalTimer;

    float[] Speed_Arr = new float[] { 1.8f, 2.2f, 2.6f,2.8f,3.0f };

    // Use this for initialization
    void Start () {
        Timer = 60;
        Player_Control = FindObjectOfType<PlayerControl>();
        Box_Control = FindObjectOfType<BoxControl>();
        TotalTimer = 0;
        IsPlaying = false;
    }

    public void ResetTimer()
    {
        Timer = 60;
        m_Slider.value = (Timer / 60);
        IsPlaying = false;
    }

    public void ResetTotalTimer()
    {
        TotalTimer = 0;
    }

    public void AddTime()
    {
        Timer += 0.25f;
        if(Timer >= 60)
        {
            Timer = 60;
        }
        m_Slider.value = (Timer / 60);
    }
    public void Play()
    {
        IsPlaying = true;
    }

    public void Pause()
    {
        IsPlaying = false;
    }

    void FixedUpdate(){
        if(IsPlaying)
        {
            TotalTimer += Time.deltaTime;
            // Example: at PlayerLevel 2 the bar drains 2.6 seconds per real second, so it empties
            // in about 23 seconds from full. The array covers levels 0 to 4.
            Timer -= Time.deltaTime * Speed_Arr[Box_Control.PlayerLevel];
            m_Slider.value = (Timer / 60);
            if(Timer <= 0)
            {
                IsPlaying = false;
                Player_Control.GameOver();
            }
        }
    }
}
