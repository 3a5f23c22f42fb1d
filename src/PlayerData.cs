/*
 * Plays looping background music from Start and plays effect clips on a second audio source.
 */
using UnityEngine;

public class PlayerData : MonoBehaviour
{
    public AudioSource musicAudioSource;
    public AudioSource effectAudioSource;
    public AudioClip musicBackground;
    /// <summary>
    /// The effect loops until StopSound is called, and each call replaces the clip already playing.
    /// </summary>
    public void PlaySounds(AudioClip sound)
    {
        effectAudioSource.clip = sound;
        effectAudioSource.loop = true;
        effectAudioSource.Play();
    }
    void Start()
    {
        musicAudioSource.clip = musicBackground;
        musicAudioSource.Play();
    }
    public void StopSound()
    {
        effectAudioSource.Stop();
    }
    public void ExitGame()
    {
        Application.Quit();
    }
}
