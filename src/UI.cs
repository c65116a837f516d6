/*
 * Drives the in-level HUD: pause and resume, sounds, the intro fade with its floor banner, and the
 * death sequence. Music plays only when setting.MusicSetting returns 0, and effects only when
 * SfxSetting returns 0. Start fades the fade image out, then runs the banner growth and the text
 * fade in parallel. The text fade chains into StartFadeOut4, which hides both. Check_Zero_Hp
 * either shows canvas over a partial fade or fades fully before GameManager loads the main scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;
using CodeStage.AntiCheat.ObscuredTypes;

public class UI : MonoBehaviour
{
    public ObscuredBool saveCheck;

    public Player player;
    public Text hp;
    public Image image;
    public Image pause;
    public Image bag;
    public Image fade;
    public Canvas canvas;

    public AudioSource audioSource;
    public AudioSource deathSound;
    public AudioSource buttonSound;
    public AudioSource cannonSound;
    public AudioSource coinSound;

    public Slider hpSlider;

    public GameObject PauseBagBackGround;
    public Setting setting;
    public PlayerControler playerControler;
    public GameManager gameManager;
    public RectTransform floorBackGroundRect;
    public Image floorBackGroundImage;
    public Text floorText;
    public ObscuredBool ground;
    public Item item;
    public Scene1_Ending scene1_Ending;

    public bool fadeCheck;

    IEnumerator GroundCheck()
    {
        while (!player.controller.isGrounded)
        {
            yield return null;
        }

        // Polls each frame until the character controller reports ground, then zeroes player.h and
        // clears ground.
        player.h = 0f;
        ground = false;
    }

    public void GamePause()
    {
        // A timeScale of 0 freezes deltaTime-driven motion. AudioSource playback is unaffected, so
        // the button sound still plays.
        Time.timeScale = 0f;

        PauseBagBackGround.gameObject.SetActive(true);

        if (setting.MusicSetting() == 0)
        {
            audioSource.Pause();
        }

        if (setting.SfxSetting() == 0)
        {
            cannonSound.Pause();
            buttonSound.Play();
        }
    }

    public void GameRePlay()
    {
        // Restores normal time. Music restarts through Play, while the cannon resumes through
        // UnPause.
        Time.timeScale = 1f;

        PauseBagBackGround.gameObject.SetActive(false);

        if (setting.MusicSetting() == 0)
        {
            audioSource.Play();
        }

        if (setting.SfxSetting() == 0)
        {
            cannonSound.UnPause();
            buttonSound.Play();
        }
    }

    public void SetActiveSetting()
    {
        setting.gameObject.SetActive(true);

        if (setting.SfxSetting() == 0)
        {
            buttonSound.Play();
        }
    }

    public void PlayButtonSound()
    {
        if(setting.SfxSetting() == 0)
        {
            buttonSound.Play();
        }
    }

    public void Coin_Sound()
    {
        if(setting.SfxSetting() == 0)
        {
            coinSound.Play();
        }
    }


    /// <summary>
    /// Raises the overlay alpha by 0.4 per second until it reaches 0.6, which takes about 1.5
    /// seconds from 0. It then waits half a second and shows canvas.
    /// </summary>
    IEnumerator FadeIn()
    {
        Color startColor = image.color;
        while (startColor.a < 0.6)
        {
            startColor.a += 0.4f * Time.deltaTime;
            image.color = startColor;
            yield return null;
        }
        yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(0.5f);
        canvas.gameObject.SetActive(true);
    }

    public void MoveMain()
    {
        image.gameObject.SetActive(true);
        StartCoroutine(MoveMainCo());

    }

    IEnumerator MoveMainCo()
    {
        // Resets timeScale first: after GamePause, deltaTime is 0 and the alpha loop would never
        // advance.
        Time.timeScale = 1f;
        Color startColor = image.color;
        while (startColor.a < 1f)
        {
            startColor.a += 0.7f * Time.deltaTime;
            image.color = startColor;
            yield return null;
        }

        gameManager.MoveLoadingMainScene();
    }

    /// <summary>
    /// Calls the item floor bonus and potion updates, then fades image to full alpha and loads the
    /// main scene.
    /// </summary>
    IEnumerator FadeIn2()
    {
        item.Floor_Bonus_2();
        item.Potion_End_Update();

        Color startColor = image.color;

        // Away from floor 1, the fade starts 0.6 lower. From alpha 1 it drops to 0.4, then takes
        // 1.2 seconds to climb back at 0.5 per second.
        if (player.myFloor != 1)
        {
            startColor.a -= 0.6f;
        }
        image.color = startColor;
        while (startColor.a < 1f)
        {
            startColor.a += 0.5f * Time.deltaTime;
            image.color = startColor;
            yield return null;
        }

        gameManager.MoveLoadingMainScene();
    }

    IEnumerator StartFadeOut()
    {

        Color startColor = fade.color;
        fade.color = startColor;

        // Lowers alpha by 2 per second of frame time between short waits. It then hides fade and
        // starts the banner and text coroutines together.
        while (startColor.a > 0)
        {
            startColor.a -= 2f * Time.deltaTime;
            fade.color = startColor;
            yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(0.02f);
        }

        fade.gameObject.SetActive(false);

        StartCoroutine(StartFadeOut2());
        StartCoroutine(StartFadeOut3());
    }

    IEnumerator StartFadeOut2()
    {
        floorBackGroundRect.gameObject.SetActive(true);

        float floorx = 0f;
        Color startColor = floorBackGroundImage.color;

        startColor.a = 0f;

        floorBackGroundImage.color = startColor;

        // Width grows 96 per second while alpha grows 0.72 per second. The loop ends after about
        // 0.93 seconds, with width 89 or more and alpha near 0.67.
        while (floorx < 89f)
        {
            floorx += 96f * Time.deltaTime;
            startColor.a += 0.72f * Time.deltaTime;
            floorBackGroundImage.color = startColor;
            floorBackGroundRect.sizeDelta = new Vector2(floorx, floorBackGroundRect.sizeDelta.y);

            yield return null;
        }
    }

    IEnumerator StartFadeOut3()
    {
        floorText.gameObject.SetActive(true);

        Color startColor = floorText.color;

        startColor.a = 0f;

        floorText.color = startColor;

        // Text alpha rises from 0 at 0.6 per second, taking about 1.7 seconds, before the
        // hold-and-fade step starts.
        while (floorText.color.a < 1f)
        {
            startColor.a += 0.6f * Time.deltaTime;
            floorText.color = startColor;
            yield return null;
        }
        StartCoroutine(StartFadeOut4());
    }

    IEnumerator StartFadeOut4()
    {
        yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(2f);
        Color startColor = floorBackGroundImage.color;

        floorBackGroundImage.color = startColor;

        // One color, taken from the background image, is written to both text and background. They
        // fade out together at 1 per second until the text alpha reaches 0.
        while (floorText.color.a > 0)
        {
            startColor.a -= 1f * Time.deltaTime;
            floorText.color = startColor;
            floorBackGroundImage.color = startColor;
            yield return null;
        }

        floorText.gameObject.SetActive(false);
        floorBackGroundRect.gameObject.SetActive(false);
    }

    void Start()
    {
        if (setting.MusicSetting() == 0)
        {
            audioSource.Play();
        }

        fade.gameObject.SetActive(true);
        StartCoroutine(StartFadeOut());
        AudioListener.volume = setting.VolumeSetting();

        // Replaces any inspector value with the GameManager on this object.
        gameManager = GetComponent<GameManager>();
    }

    public void BackGroundSoundPlay()
    {
        if (setting.MusicSetting() == 0)
        {
            audioSource.Play();
        }
    }

    public void Check_Zero_Hp()
    {
        // fadeCheck is set at the end, so this sequence runs only once.
        if (player.playerHp <= 0f && !fadeCheck)
        {
            player.ladderCheck = false;
            image.gameObject.SetActive(true);

            // Floor 1 always forces saveCheck, so a death there takes the full fade that loads the
            // main scene. Elsewhere, an unset saveCheck shows canvas over a partial fade.
            if (player.myFloor == 1)
            {
                saveCheck = true;
            }


            if (!saveCheck)
            {
                StartCoroutine(FadeIn());
            }

            else if (saveCheck)
            {
                StartCoroutine(FadeIn2());

            }

            audioSource.Pause();

            if (setting.SfxSetting() == 0)
            {
                deathSound.Play();
            }

            bag.gameObject.SetActive(false);
            pause.gameObject.SetActive(false);
            playerControler.Anim_Die();
            fadeCheck = true;
        }

    }
}
