/*
 * Plays a sound effect once, taking the first clip in SE_Clips whose name matches.
 */
using System;
using UnityEngine;

public class SEControl : MonoBehaviour {
    public AudioSource m_AudioSource;
    public AudioClip[] SE_Clips;

    public void PlayAudio(string _Name)
    {
        m_AudioSource.PlayOneShot(Array.Find(SE_Clips, _Clip => _Clip.name == _Name));
    }
}
