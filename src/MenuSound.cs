/*
 * Plays the menu's looping background music and two one-off effects, each through its own
 * AudioSource added to this object in Start; chestRotation calls PlayCHING when a chest is bought
 * and PlayReward once when the reward panel shows.
 */
using UnityEngine;

public class MenuSound : MonoBehaviour
{
    public AudioClip soundFileLoop;						//sound files to be played
    public AudioClip soundFileReward;
    public AudioClip soundFileCHING;
    AudioSource soundLoop;												//audiosource objects in gameworld
    AudioSource soundReward;
    AudioSource soundCHING;
    void Start()
    {
        soundLoop = gameObject.AddComponent<AudioSource>();
        soundCHING = gameObject.AddComponent<AudioSource>();
        soundReward = gameObject.AddComponent<AudioSource>();
        soundReward.clip = soundFileReward;
        soundLoop.clip = soundFileLoop;
        soundCHING.clip = soundFileCHING;
        soundLoop.loop = true;
        soundLoop.volume = 0.2f;
        soundLoop.Play();
    }

    /// <summary>
    /// Volume is set on every call, and Start must have run first, because the sources are only
    /// created there.
    /// </summary>
    public void PlayReward() {
        soundReward.volume = 0.2f;
        soundReward.Play();
    }
    public void PlayCHING() {
        soundCHING.volume = 10f;
        soundCHING.Play();
    }
}
