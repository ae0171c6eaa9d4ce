/*
 * Keeps the sound and music volumes and mutes in fields read from PlayerPrefs in Awake, and each
 * setter writes its change back and saves at once. Sounds share one AudioSource whose clip is
 * swapped on every call, so a new sound cuts off the one playing. Music has its own source,
 * started by Start through playMusic.
 */
using UnityEngine;

/// <summary>
/// Plays the game's sounds and its music; volumes and mutes are kept in PlayerPrefs.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;

    public AudioSource soundSource;
    public AudioSource musicSource;

    const string SOUND_VOLUME = "soundManagerSoundVolume";
    const string MUSIC_VOLUME = "soundManagerMusicVolume";
    const string SOUND_MUTED = "soundManagerSoundMuted";
    const string MUSIC_MUTED = "soundManagerMusicMuted";

    float soundVolume;
    float musicVolume;
    bool soundMuted;
    bool musicMuted;

    void Awake()
    {
        if (!Instance)
            Instance = this;
        else
            return;

        // With nothing saved, both volumes start at 1 and neither is muted.
        soundVolume = PlayerPrefs.GetFloat(SOUND_VOLUME, 1f);
        musicVolume = PlayerPrefs.GetFloat(MUSIC_VOLUME, 1f);
        soundMuted = PlayerPrefs.GetInt(SOUND_MUTED, 0) == 1;
        musicMuted = PlayerPrefs.GetInt(MUSIC_MUTED, 0) == 1;
    }

    void Start()
    {
        playMusic();
    }

    /// <summary>
    /// The clip is found by its number under Resources/sounds.
    /// </summary>
    public static void PlaySound(int soundInd)
    {
        // Static calls go through Instance, so they need a SoundManager that has already woken; a
        // muted call loads no clip.
        if (Instance.soundMuted)
            return;

        // For example, soundInd 3 loads Resources/sounds/sound3; a number with no clip there gives
        // a null clip.
        Instance.soundSource.clip = Resources.Load<AudioClip>("sounds/sound" + soundInd.ToString());
        // The volume is applied on each play, because setSoundVolume only stores it.
        Instance.soundSource.volume = Instance.soundVolume;
        Instance.soundSource.Play();
    }

    public static float GetSoundVolume()
    {
        return Instance.soundVolume;
    }

    public static float GetMusicVolume()
    {
        return Instance.musicVolume;
    }

    public static bool GetSoundMuted()
    {
        return Instance.soundMuted;
    }

    public static bool GetMusicMuted()
    {
        return Instance.musicMuted;
    }

    //triggered
    public void changeSoundMuted()
    {
        soundMuted = !soundMuted;
        PlayerPrefs.SetInt(SOUND_MUTED, soundMuted ? 1 : 0);
        PlayerPrefs.Save();
        // Unmuting replays nothing; it only lets later sounds play.
        if (soundMuted)
            soundSource.Stop();
    }

    //triggered
    public void changeMusicMuted()
    {
        musicMuted = !musicMuted;
        PlayerPrefs.SetInt(MUSIC_MUTED, musicMuted ? 1 : 0);
        PlayerPrefs.Save();
        // Unmuting calls Play, which starts the music from the beginning.
        playMusic();
    }

    //triggered
    public void setSoundVolume(float volume)
    {
        soundVolume = volume;
        PlayerPrefs.SetFloat(SOUND_VOLUME, soundVolume);
        PlayerPrefs.Save();
    }

    //triggered
    public void setMusicVolume(float volume)
    {
        musicVolume = volume;
        PlayerPrefs.SetFloat(MUSIC_VOLUME, musicVolume);
        PlayerPrefs.Save();
        musicSource.volume = musicVolume;
    }

    void playMusic()
    {
        musicSource.volume = musicVolume;
        if (musicMuted)
            musicSource.Stop();
        else
            musicSource.Play();
    }
}
