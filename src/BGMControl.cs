/*
 * Plays background music by name: SetBGM takes the first clip in BGM_Clips whose name matches and
 * starts it on the source.
 */
using System;
using UnityEngine;

public class BGMControl : MonoBehaviour {
    public AudioSource m_AudioSource;
    public AudioClip[] BGM_Clips;

    public void SetBGM(string _Name)
    {
        m_AudioSource.clip = Array.Find(BGM_Clips, _Clip => _Clip.name == _Name);
        m_AudioSource.Play();
    }

    public void ChangeGamePlayBGM()
    {
        SetBGM("GamePlay");
    }
}
