/*
 * Singleton that owns one music source and a pool of child AudioSources for sound effects. Each
 * effect plays on the first idle pool source. Music is changed by stopping, swapping and
 * restarting the dedicated source. Pause and UnPause act on every AudioSource found in the loaded
 * scenes, not just the pool.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance;

    [SerializeField]
    private AudioSource musicSource;

    [SerializeField]
    private AudioClip[] sounds;

    [SerializeField]
    private AudioSource[] audioSources;

    [SerializeField]
    private AudioClip levelMusic;

    [SerializeField]
    private AudioClip winMusic;

    [SerializeField]
    private AudioClip menuMusic;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);

        // The pool is rebuilt from the children at runtime, replacing the Inspector array. If
        // musicSource is a child, it joins the pool too.
        audioSources = transform.GetComponentsInChildren<AudioSource>();
    }

    /// <summary>
    /// Clips are matched by asset name, and if every pool source is busy the sound is dropped. The
    /// break leaves only the pool loop, so clips sharing a name each take a source.
    /// </summary>
    public void PlaySound(string name)
    {
        foreach(var sound in sounds)
        {
            if(sound.name == name)
            {
                foreach(var audioSource in audioSources)
                {
                    if(!audioSource.isPlaying)
                    {
                        audioSource.clip = sound;
                        audioSource.Play();
                        break;
                    }
                }
            }
        }
    }

    public void PlaySound(AudioClip clip)
    {
        if(clip)
        {
            foreach (var audioSource in audioSources)
            {
                if (!audioSource.isPlaying)
                {
                    audioSource.clip = clip;
                    audioSource.Play();
                    return;
                }
            }
        }
    }

    public void Pause()
    {
        var audioSources = FindObjectsOfType<AudioSource>();
        foreach (var audioSource in audioSources)
        {
            audioSource.Pause();
        }
    }

    public void UnPause()
    {
        var audioSources = FindObjectsOfType<AudioSource>();
        foreach (var audioSource in audioSources)
        {
            audioSource.UnPause();
        }
    }

    /// <summary>
    /// A null clip still stops the current music, because Stop runs before the clip is assigned.
    /// </summary>
    private void ChangeMusic(AudioClip clip)
    {
        if (musicSource == null)
            return;

        musicSource.Stop();
        musicSource.clip = clip;
        musicSource.Play();
    }

    public void Win()
    {
        ChangeMusic(winMusic);
    }

    public void LevelStart()
    {
        ChangeMusic(levelMusic);
    }

    public void StopMusic()
    {
        if (musicSource == null)
            return;

        musicSource.Stop();   
    }

    public void Menu()
    {
        ChangeMusic(menuMusic);
    }

    public void Lose()
    {
        StopMusic();
        PlaySound("lose");
    }
}
