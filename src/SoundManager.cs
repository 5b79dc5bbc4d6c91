/*
 * Plays music and sound effects as a single static instance. Start reads the persisted music and
 * sound flags once, and after that SetMusic and SetSound, which the settings toggles call, control
 * playback.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager instance = null;

    public AudioSource sfxSource;
    public AudioSource musicSource;
    public AudioClip[] sfxList;

    /// <summary>
    /// False until Start or SetSound enables it, so effects requested earlier are skipped.
    /// </summary>
    private bool playSound;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
    }

    private void Start()
    {
        if (DataManager.Instance.GetGameData().b_musicOn)
            musicSource.Play();

        if (DataManager.Instance.GetGameData().b_soundOn)
            playSound = true;
    }

    void Update()
    {
    }

    public void PlaySFX(SFX sfx)
    {
        if (playSound)
        {
            // The SFX enum value is used as the index, so sfxList must be ordered to match the
            // enum.
            sfxSource.clip = sfxList[(int)sfx];
            sfxSource.Play();
        }
    }

    public void SetMusic(bool playing)
    {
        if (playing)
            musicSource.Play();
        else
            musicSource.Stop();
    }

    public void SetSound(bool playing)
    {
        playSound = playing;
    }
}
