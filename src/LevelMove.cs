/*
 * Drives the main menu: camera views, the switch between the main screen and the stage selection
 * view, and the departure into a stage. MoveLevel opens the selection view with FadeIn and closes
 * it with FadeIn2, using start and back so that each direction can begin only after the other has
 * finished. The SetStage methods check the stage progress stored in mainServer_Chr, record
 * stageNumber and call StartTop. StartTop checks the map count, hands it to mainServer and starts
 * the walk and the fade. When that fade finishes, FadeOut picks the stage scene from stageNumber.
 * Start begins the opening fade and a loop that pins the character's height.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelMove : MonoBehaviour
{
    /// <summary>
    /// start is set as soon as the selection view begins opening and is cleared only when FadeIn2
    /// ends; back is set only when FadeIn ends and is cleared when MoveLevel closes the view.
    /// </summary>
    public ObscuredBool start;
    public ObscuredBool back;
    /// <summary>
    /// Set at the start of FadeIn and cleared at the start of FadeIn2; LevelMoveCheck2 and
    /// LeveMoveCheck read it to decide what to show.
    /// </summary>
    public ObscuredBool levelMoveCheck;

    ObscuredInt stageNumber;

    public Image whiteImage;
    public Image topImage;
    public Image buttonImage;

    public AudioSource moveSound;

    public GameObject falseImage;
    public GameObject falseImage2;
    public GameObject falseImage3;
    public GameObject falseImage4;
    public GameObject falseImage5;
    public GameObject falseImage6;

    public Text text;
    public GameObject levelImage;

    public ChageLevelImage chageLevelImage;
    public Setting setting;

    public Animator animator;

    public GameObject settingButton;
    public GameObject startButton;

    public Image fadeImage;
    public Image fadeImage2;

    public GameManager gameManager;
    
    public GameObject moveTop;
    public GameObject moveMain;

    public GameObject Map_Coin_Gem;

    public ObscuredBool moveCheck;

    public MainServer_Chr mainServer_Chr;
    public MainServer mainServer;

    public Text nickname;


    public Camera cam;

    public Image startFade;

    public Achivement achivement;

    public GameObject exit_Popup;

    public void MoveAchievement()
    {
        // Fixed pose for the achievement view; MoveRetrun puts the camera back to the main view
        // pose.
        cam.transform.localPosition = new Vector3(-0.641f, -0.235f, -1.429f);
        cam.transform.rotation = Quaternion.Euler(0.573f, -31.234f, 0);
    }

    public void MoveRetrun()
    {
        cam.transform.localPosition = new Vector3(0, -0.284f, -2.851f);
        cam.transform.rotation = Quaternion.Euler(1.253f, 0, 0);

    }

    public void Review()
    {
        Application.OpenURL("market://details?id=com.example.climbgame");
    }



    /// <summary>
    /// Needs at least one map, except while the stored stage is still 1, so the first stage can be
    /// played without maps, and for a player with unlimited maps.
    /// </summary>
    public void StartTop()
    {
        nickname.gameObject.SetActive(false);
        ObscuredInt Map_Number = int.Parse(mainServer.item_Json["rows"][0]["map"]["N"].ToString());
        // The stage test compares the raw text with "1", so only that exact string counts, and the
        // Unlimited_Map test checks only that the key exists, not its value.
        if ((int)Map_Number > 0 || mainServer_Chr.character["rows"][0]["stage"]["N"].ToString() == "1" || mainServer.item_Json["rows"][0].Keys.Contains("Unlimited_Map"))
        {
            // Map_Number is passed as it was read, so on the first-stage or unlimited route it can
            // be 0 or less.
            mainServer.Stage_Map_Reduce(Map_Number);
            // With root motion off, the animation no longer moves the transform, so the Translate
            // calls in MoveTop decide where the character goes.
            animator.applyRootMotion = false;
            StartCoroutine(FadeIn2());
            settingButton.SetActive(false);
            startButton.SetActive(false);

            animator.SetFloat("Speed", 1f);
            // The character turns 180 degrees about y before MoveTop walks it along its own local
            // axes.
            animator.transform.Rotate(0, 180, 0);
            // MoveTop and FadeOut run side by side; the scene change comes when the fade reaches
            // full alpha, whether or not the walk has ended.
            StartCoroutine(MoveTop());
            StartCoroutine(FadeOut());
        }
        else
        {
            mainServer.warningPopUp.SetActive(true);
            mainServer.waringText.text = "<color=#BA6603>지도</color>가 부족합니다." ;
        }

    }


    void Start()
    {
        StartCoroutine(Repeat());
        StartCoroutine(StardFadeCo());

        // With no saved Volume, GetFloat returns 0, and the listener volume is set to 0.
        float volume = PlayerPrefs.GetFloat("Volume");
        AudioListener.volume = volume;
        volume = setting.materVolumeSlider.value;
    }

    // Update is called once every frame
    void Update()
    {
        // On Android the back button arrives as Escape, so this opens the exit popup; Exit_Game is
        // the call that quits.
        if(Application.platform == RuntimePlatform.Android)
        {
            // GetKeyDown is true only on the frame the key goes down, so one press plays the sound
            // once.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                mainServer.mainSound.ButtonSound(); 
                exit_Popup.SetActive(true);
            }
        }
      
    }

    public void Exit_Game()
    {
        Application.Quit();
    }

    IEnumerator Repeat()
    {
        while (true)
        {
            // Every 10 seconds the character's local y is reset to -0.884, with x and z kept, for
            // as long as the coroutine runs.
            animator.transform.localPosition = new Vector3(animator.transform.localPosition.x, -0.884f, animator.transform.localPosition.z);
            yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(10f);
        }
    }

    IEnumerator StardFadeCo()
    {
        startFade.gameObject.SetActive(true);
        Color startColor = startFade.color;

        // Alpha falls by 0.65 per second, so from a starting alpha of 1 the fade takes about 1.5
        // seconds and can end slightly below 0.
        while (startColor.a > 0)
        {
            startColor.a -= 0.65f * Time.deltaTime;
            startFade.color = startColor;
            yield return null;

        }

        startFade.gameObject.SetActive(false);
    }

    IEnumerator MoveTop()
    {
        // Set once the walk begins; no code in this class clears it.
        moveCheck = true;
        // The test uses world z while the movement is along local axes, so how long the walk lasts
        // depends on the character's facing after the turn.
        while (animator.transform.position.z <2f)
        {
            animator.transform.Translate(new Vector3(0, -0.13f * Time.deltaTime, 1f * Time.deltaTime));
            yield return null;
        }
    }

    IEnumerator FadeOut()
    {
        falseImage6.SetActive(false);
        fadeImage2.gameObject.SetActive(false);
        fadeImage.gameObject.SetActive(true);
        Color startColor = fadeImage.color;

        // Alpha rises by 0.5 per second, about 2 seconds from fully clear; each frame the volume
        // also loses 3 times deltaTime of its current value, about 5 percent per frame at 60 fps,
        // so the sound fades out with the picture.
        while (startColor.a < 1)
        {
            startColor.a += 0.5f * Time.deltaTime;
            fadeImage.color = startColor;
            AudioListener.volume -= 3 * AudioListener.volume * Time.deltaTime;
            yield return null;
        }

        // Only values 1 to 12 lead to a scene; any other value ends the coroutine without loading
        // one.
        switch (stageNumber)
        {
            case 1:
                gameManager.MoveStage1Scene();
                break;
            case 2:
                gameManager.MoveStage2Scene();
                break;
            case 3:
                gameManager.MoveStage3Scene();
                break;
            case 4:
                gameManager.MoveStage4Scene();
                break;
            case 5:
                gameManager.MoveStage5Scene();
                break;
            case 6:
                gameManager.MoveStage6Scene();
                break;
            case 7:
                gameManager.MoveStage7Scene();
                break;
            case 8:
                gameManager.MoveStage8Scene();
                break;
            case 9:
                gameManager.MoveStage9Scene();
                break;
            case 10:
                gameManager.MoveStage10Scene();
                break;
            case 11:
                gameManager.MoveStage11Scene();
                break;
            case 12:
                gameManager.MoveStage12Scene();
                break;

        }
    }

    IEnumerator FadeIn()
    {
        levelMoveCheck = true;
        moveTop.SetActive(true);
        // Uses text entry 37 for the current nation; FadeIn2 switches the text back to entry 36.
        text.text =  GameManager.gameManager.menu[37][GameManager.gameManager.nation].ToString();
        chageLevelImage.StartButton.sprite = chageLevelImage.StartSecondImage;
        // The button is darkened by 0.2 per channel for the transition, and the same local copy is
        // brightened again at the end, so it returns to its starting colour.
        Color buttonColor = buttonImage.color;
        buttonColor.r -= 0.2f;
        buttonColor.g -= 0.2f;
        buttonColor.b -= 0.2f;
        buttonImage.color = buttonColor;

        Color startColor = whiteImage.color;

        // Five steps of 0.12 remove 0.6 alpha over roughly 0.1 seconds; the top image then does
        // the same, and levelImage appears only after a further 0.15 seconds.
        for (int i = 0; i < 5; i++)
        {
            startColor.a -= 0.12f;
            whiteImage.color = startColor;
            yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(0.02f);
        }

        Color twoColor = topImage.color;

        for (int i = 0; i < 5; i++)
        {
            twoColor.a -= 0.12f;
            topImage.color = twoColor;
            yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(0.02f);
        }

        yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(0.15f);

        levelImage.SetActive(true);

        buttonColor.r += 0.2f;
        buttonColor.g += 0.2f;
        buttonColor.b += 0.2f;
        buttonImage.color = buttonColor;

        // back is set only at the very end, so MoveLevel cannot close the view while it is still
        // opening.
        back = true;
        moveTop.SetActive(false);
    }

    IEnumerator FadeIn2()
    {
        // Runs FadeIn in reverse order: the top image, then the white image, each gain 0.6 alpha.
        // StartTop also calls it to close the view before leaving.
        levelMoveCheck = false;
        moveMain.SetActive(true);
        chageLevelImage.StartButton.sprite = chageLevelImage.StartFirstImage;


        levelImage.SetActive(false);
        text.text = GameManager.gameManager.menu[36][GameManager.gameManager.nation].ToString();
        Color twoColor = topImage.color;
        Color buttonColor = buttonImage.color;
        buttonColor.r -= 0.2f;
        buttonColor.g -= 0.2f;
        buttonColor.b -= 0.2f;
        buttonImage.color = buttonColor;

        for (int i = 0; i < 5; i++)
        {
            twoColor.a += 0.12f;
            topImage.color = twoColor;
            yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(0.02f);
        }

        Color startColor = whiteImage.color;

        for (int i = 0; i < 5; i++)
        {
            startColor.a += 0.12f;
            whiteImage.color = startColor;
            yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(0.02f);
        }


        yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(0.15f);

        buttonColor.r += 0.2f;
        buttonColor.g += 0.2f;
        buttonColor.b += 0.2f;
        buttonImage.color = buttonColor;

        // Clearing start only here means MoveLevel's opening branch can run again only after this
        // reverse fade is done.
        start = false;
        moveMain.SetActive(false);
    }

    public void MoveLevel()
    {

        // The first branch opens the selection view; the second closes it, and only after FadeIn
        // has set back.
        if (!start)
        {
            StartCoroutine(FadeIn());

            if (setting.SfxSetting() ==0)
            {
                moveSound.Play();
            }

            // falseImage to falseImage4 are hidden while the selection view is open and shown
            // again when it closes.
            falseImage.SetActive(false);
            falseImage2.SetActive(false);
            falseImage3.SetActive(false);
            falseImage4.SetActive(false);
            start = true;
        }
        else if (back)
        {
            StartCoroutine(FadeIn2());

            if (setting.SfxSetting() == 0)
            {
                moveSound.Play();
            }

            falseImage.SetActive(true);
            falseImage2.SetActive(true);
            falseImage3.SetActive(true);
            falseImage4.SetActive(true);
            back = false;
        }
    }

    public void LevelMoveCheck2()
    {
        if(!levelMoveCheck)
        {
            // Shown only while the selection view is neither open nor opening.
            Map_Coin_Gem.SetActive(true);
        }
    }

    public void SetStage1()
    {
        // Stage 1 has no progress check, though StartTop still applies its map rule.
        stageNumber = 1;
        
        StartTop();
    }

    public void SetStage2()
    {
        
        // Stage 2 also needs a positive result from Check_Quest_1, and unlike stages 3 to 11 a
        // failed check shows text entry 5 in the warning popup.
        if (int.Parse(mainServer_Chr.character["rows"][0]["stage"]["N"].ToString()) > 1 && achivement.Check_Quest_1() > 0)
        {
            stageNumber = 2;
            StartTop();
        }
        else
        {
            mainServer.warningPopUp.SetActive(true);
            mainServer.waringText.text = gameManager.menu[5][gameManager.nation].ToString();
        }
    }

    public void SetStage3()
    {
        // Stages 3 to 11 share one rule: stage n opens when the stored stage is at least n, so a
        // stored 4 opens stages up to 4. A failed check does nothing and shows no popup.
        if (int.Parse(mainServer_Chr.character["rows"][0]["stage"]["N"].ToString()) > 2)
        {
            stageNumber = 3;
            StartTop();
        }
    }

    public void SetStage4()
    {
        if (int.Parse(mainServer_Chr.character["rows"][0]["stage"]["N"].ToString()) > 3)
        {
            stageNumber = 4;
            StartTop();
        }
    }

    public void SetStage5()
    {
        if (int.Parse(mainServer_Chr.character["rows"][0]["stage"]["N"].ToString()) > 4)
        {
            stageNumber = 5;
            StartTop();
        }
    }

    public void SetStage6()
    {
        if (int.Parse(mainServer_Chr.character["rows"][0]["stage"]["N"].ToString()) > 5)
        {
            stageNumber = 6;
            StartTop();
        }
    }

    public void SetStage7()
    {
        if (int.Parse(mainServer_Chr.character["rows"][0]["stage"]["N"].ToString()) > 6)
        {
            stageNumber = 7;
            StartTop();
        }
    }


    public void SetStage8()
    {
        if (int.Parse(mainServer_Chr.character["rows"][0]["stage"]["N"].ToString()) > 7)
        {
            stageNumber = 8;
            StartTop();
        }
    }

    public void SetStage9()
    {
        if (int.Parse(mainServer_Chr.character["rows"][0]["stage"]["N"].ToString()) > 8)
        {
            stageNumber = 9;
            StartTop();
        }
    }

    public void SetStage10()
    {
        if (int.Parse(mainServer_Chr.character["rows"][0]["stage"]["N"].ToString()) > 9)
        {
            stageNumber = 10;
            StartTop();
        }
    }

    public void SetStage11()
    {
        if (int.Parse(mainServer_Chr.character["rows"][0]["stage"]["N"].ToString()) > 10)
        {
            stageNumber = 11;
            StartTop();
        }
    }

    public void SetStage12()
    {
        // Stage 12 opens only when the stored stage is exactly 12; a lower value shows text entry
        // 3, and a higher one shows entry 162.
        if (int.Parse(mainServer_Chr.character["rows"][0]["stage"]["N"].ToString()) == 12)
        {
            stageNumber = 12;
            StartTop();
        }
        else if (int.Parse(mainServer_Chr.character["rows"][0]["stage"]["N"].ToString()) < 12)
        {
            mainServer.warningPopUp.SetActive(true);
            mainServer.waringText.text = gameManager.menu[3][gameManager.nation].ToString();
        }
        else
        {
            mainServer.warningPopUp.SetActive(true);
            mainServer.waringText.text = gameManager.menu[162][gameManager.nation].ToString();
        }
    }

    public void LeveMoveCheck()
    {
        // Shows levelImage again only while the selection view is marked open or opening.
        if(levelMoveCheck)
        {
            levelImage.SetActive(true);
        }
    }

    
}
