/*
 * Keeps one audio manager alive across scenes, with separate AudioSources for music, taps, GUI,
 * idle/fight, the sheriff's voice and the storm. Music and sound mute flags are stored in
 * PlayerPrefs and applied in Awake. SwitchMusic and SwitchSound flip a flag and save it again.
 * Sound mute always sets five sources together, so tapAudioSource's flag stands for all of them
 * when state is read or toggled. Mute works separately through AudioListener.volume and leaves the
 * stored flags untouched.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class AudioManager : MonoBehaviour
{
    //--------------------------------------------------------------------------

    public static AudioManager instance = null;
    /// <summary>
    /// The stored values are 1 or 0 and are read back as "greater than 0", so a key that was never
    /// written counts as unmuted on first launch.
    /// </summary>
    const string musicmutedKey = "musicmuted";
    const string soundmutedKey = "soundmuted";

    //--------------------------------------------------------------------------

    public AudioSource musicAudioSource;
    public AudioSource tapAudioSource;
    public AudioSource guiAudioSource;

    public AudioSource idleAudioSource;
    
    public AudioSource sheriffAudioSource;

    //--------------------------------------------------------------------------

    public AudioClip guiTouchClip;
    public AudioClip guiSlideClip;
    public AudioClip guiErrorClip;
    
    //sound clips

    public AudioClip fightTapClip;
    public AudioClip fightIdleClip;
    
    public AudioSource stormAudioSource;
    System.Random rnd = new System.Random();
   
    //--------------------------------------------------------------------------
    //Awake is always called before any Start functions
    void Awake()
    {
        if (instance == null)
            instance = this;
        else if (instance != this)
            Destroy(gameObject);

        DontDestroyOnLoad(gameObject);
        // Applying the saved value also writes it back through MuteMusic and MuteSound, so both
        // keys exist after the first Awake.
        MuteMusic(PlayerPrefs.GetInt(musicmutedKey) > 0);
        MuteSound(PlayerPrefs.GetInt(soundmutedKey) > 0);
        
    }

    //--------------------------------------------------------------------------

    // Use this for initialization
    void Start()
    {
    }

    //--------------------------------------------------------------------------

    public void PlayTap()
    {
        tapAudioSource.Play();
    }

    //--------------------------------------------------------------------------

    public void PlayGUITouch()
    {
        // All GUI clips share one source, so a new GUI sound cuts off any GUI sound still playing.
        guiAudioSource.clip = guiTouchClip;
        guiAudioSource.Play();
    }

    //--------------------------------------------------------------------------

    public void PlayGUIError()
    {
        guiAudioSource.clip = guiErrorClip;
        guiAudioSource.Play();
    }

    //--------------------------------------------------------------------------

    public void PlayGuiSlideClip()
    {
        guiAudioSource.clip = guiSlideClip;
        guiAudioSource.Play();
    }

    //--------------------------------------------------------------------------

    public void PlayFightTap()
    {
        // Fight tap and fight idle share idleAudioSource, so playing one stops the other.
        idleAudioSource.clip = fightTapClip;
        idleAudioSource.Play();
    }

    //--------------------------------------------------------------------------

    public void PlayFightIdle()
    {
        idleAudioSource.clip = fightIdleClip;
        idleAudioSource.Play();
    }

    //--------------------------------------------------------------------------

    public void SwitchMusic()
    {
        if (musicAudioSource.mute)
        {
            MuteMusic(false);
        }

        else
        {
            MuteMusic(true);
        }
    }

    //--------------------------------------------------------------------------

    public void SwitchSound()
    {
        // Reading only tapAudioSource works because MuteSound always sets all five sound sources
        // to the same value.
        if (tapAudioSource.mute)
        {
            MuteSound(false);
        }

        else
        {
            MuteSound(true);
        }
    }

    void MuteSound(bool value)
    {
        tapAudioSource.mute = value;
        idleAudioSource.mute = value;
        guiAudioSource.mute = value;
        sheriffAudioSource.mute = value;
        stormAudioSource.mute = value;
        PlayerPrefs.SetInt(soundmutedKey, value ? 1 : 0);
    }
    
    void MuteMusic(bool value)
    {
        musicAudioSource.mute = value;
        PlayerPrefs.SetInt(musicmutedKey, value ? 1 : 0);
    }

    //--------------------------------------------------------------------------

    public bool IsMusicPlaying()
    {
        return !musicAudioSource.mute;
    }

    public bool IsSoundPlaying()
    {
        return !tapAudioSource.mute;
    }

    //--------------------------------------------------------------------------

    public void Mute(bool value)
    {
        // This is a global volume on the listener and covers music and sound alike; it does not
        // change the per-source mute flags and is not saved.
        AudioListener.volume = (value ? 0.0f : 1.0f);

    }

    //--------------------------------------------------------------------------

    public void Say(AudioClip clip)
    {
        // Assigning a new clip and calling Play replaces whatever the sheriff was saying.
        sheriffAudioSource.clip = clip;
        sheriffAudioSource.Play();
        
    }
}
