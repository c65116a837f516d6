/*
 * Plays the main scene's audio, allowing music only while Setting.MusicSetting returns 0 and
 * effects only while Setting.SfxSetting returns 0. MusicSound re-reads the music setting so it can
 * follow a change, and CoinSound plays randomSound instead of coinSound while
 * MainServer.random_check is set.
 */
using UnityEngine;

public class MainSound : MonoBehaviour
{
    public AudioSource backGoundMusic;
    public AudioSource buttonSound;
    public AudioSource coinSound;
    public AudioSource randomSound;

    public Setting setting;
    public MainServer mainServer;
    private void Start()
    {
        // Resets timeScale to 1 on entry so earlier time scaling does not carry into this scene.
        Time.timeScale = 1f;

        if (setting.MusicSetting() == 0 && backGoundMusic != null)
        {
            backGoundMusic.Play();
        }

    }

    public void ButtonSound()
    {
        if (setting.SfxSetting() == 0)
        {
            buttonSound.Play();
        }
    }

    public void CoinSound()
    {
        if (setting.SfxSetting() == 0)
        {
            if (!mainServer.random_check)
            {
                coinSound.Play();
            }
            else
            {
                randomSound.Play();
            }
        }
    }

    public void MusicSound()
    {
        // The isPlaying check keeps a repeat call from restarting the track; a setting of -1 stops
        // it instead.
        if (setting.MusicSetting() == 0 && !backGoundMusic.isPlaying)
        {
            backGoundMusic.Play();
        }
        else if (setting.MusicSetting() == -1f)
        {
            backGoundMusic.Stop();
        }
    }
}
