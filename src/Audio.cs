using UnityEngine;

/// <summary>
/// Sound effects and music over two AudioSources kept across scenes; clips come from
/// Resources/Sounds by the sound's name.
/// </summary>
public static class Audio
{
    private static AudioSource _effects;
    private static AudioSource _music;

    private static void Init()
    {
        if (_effects != null) return;

        GameObject audioObject = new GameObject("Audio");
        Object.DontDestroyOnLoad(audioObject);
        _effects = audioObject.AddComponent<AudioSource>();
        _music = audioObject.AddComponent<AudioSource>();
        _music.loop = true;
        SetEnabled(Player.Instance.AudioEnabled);
    }

    public static void PlayOneTime(SoundType type)
    {
        Init();
        _effects.PlayOneShot(Resources.Load<AudioClip>("Sounds/" + type));
    }

    /// <summary>
    /// Stops the music that plays and starts the given one.
    /// </summary>
    public static void ChangeMusicFadeOut(SoundType type)
    {
        Init();
        _music.Stop();
        _music.clip = Resources.Load<AudioClip>("Sounds/" + type);
        _music.Play();
    }

    public static void SetEnabled(bool state)
    {
        Init();
        _effects.mute = !state;
        _music.mute = !state;
    }
}
