/*
 * Runs the title screen and account entry. It starts the backend SDK and Google Play Games,
 * compares part of a server notice with a version string, and fades in the audio, the title and a
 * touch prompt through coroutines. A touch calls FirstTouch, which tries the stored backend token;
 * if that fails, the login panel offers Google login (GoogleLogin) or device-ID login
 * (CustomLogin, falling back to CustomSignUp). Each successful login reaches NickNameCheck, which
 * either loads the main scene or opens the nickname form, whose NickNameSet creates the nickname
 * and the starting game records. The check field tells Warning_x what closing the warning panel
 * should do.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using BackEnd;
using CodeStage.AntiCheat.ObscuredTypes;
using Corutin_Optimization;
using CodeStage.AntiCheat.Genuine.CodeHash;
using System.Text.RegularExpressions;
using LitJson;
using System.Text;
using System;

public class Intro : MonoBehaviour
{


    public GameObject leftHead;
    public GameObject rightHead;
    /// <summary>
    /// Sway direction for the two heads. Update sets it to -1 or 1 once the left head's rotation z
    /// component leaves its band.
    /// </summary>
    ObscuredFloat a;
    public AudioSource windSound, backGroundSound;
    public Image title, whiteImage;
    public Text startTouchText;
    /// <summary>
    /// Set to true once the login panel replaces the touch prompt; this ends the TextScale loop.
    /// </summary>
    ObscuredBool firstCheck;
    public GameObject login;
    public Image touchImage;
    public GameManager gameManager;
    public GameObject nickNameCanvas;
    public Text nickNameText;
    public GameObject warningCanvas;
    public Text warningText;
    public Text checkNinkNamteText;
    public Text nick;

    /// <summary>
    /// Tells Warning_x what to do when the warning closes. It is 1 after backend initialization
    /// fails, 2 after Nick fills the nickname confirmation, and Warning_x resets it to 0 from 2.
    /// </summary>
    public ObscuredInt check;
    public GameObject move_Update;
    public GameObject text1;
    public GameObject text2;

    /// <summary>
    /// True after a Google federation login succeeds. GameInfoInsert then stores SignUp_Type 1
    /// instead of 0.
    /// </summary>
    public ObscuredBool federation_Check;
    /// <summary>
    /// True when FirstTouch logged in with the stored backend token rather than an explicit login.
    /// </summary>
    public ObscuredBool federation_NickName_Check;
    
    /// <summary>
    /// True after GoogleLogin or CustomLogin succeeds in this session. NickNameCheck reads it
    /// together with federation_NickName_Check.
    /// </summary>
    public ObscuredBool login_Check;
    public Text update_text;
    public Text update;
    /// <summary>
    /// Reused buffer for the nickname confirmation text. Nick clears it before each use.
    /// </summary>
    public StringBuilder sb = new StringBuilder();

    void Awake()
    {
        // If the SDK is already initialized, the callback is run directly, so the same failure
        // check runs on both paths.
        if(!Backend.IsInitialized)
        {
            Backend.Initialize(backendCallback);
        }
        else
        {
            backendCallback();
        }
        
        // The ID token requested here is what GetTokens later returns to AuthorizeFederation for
        // Google login.
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().RequestServerAuthCode(false).RequestIdToken().Build();
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.Activate();

        // The update panel appears only when the six characters at offset 26 of the notice differ
        // from the version string below. For English, the localized labels at indices 110 and 111
        // switch to Normal style.
        Backend.Notice.GetTempNotice(data =>
        {
            Debug.Log(data.Substring(26, 6));
            if (data.Substring(26, 6) != "0.0.63")
            {
                move_Update.SetActive(true);
                update_text.text = GameManager.gameManager.menu[110][GameManager.gameManager.nation].ToString();
                update.text = GameManager.gameManager.menu[111][GameManager.gameManager.nation].ToString();
                if (gameManager.nation == "en")
                {
                    update_text.fontStyle = FontStyle.Normal;
                    update.fontStyle = FontStyle.Normal;
                }
            }
        });


        // The white overlay starts visible and FadeOut lowers its alpha to 0. The listener volume
        // starts at 0 so that VolumeFadein can raise it.
        whiteImage.gameObject.SetActive(true);
        AudioListener.volume = 0;
        StartCoroutine(VolumeFadein());
        StartCoroutine(VolumeFadein2());
        StartCoroutine(FadeOut());
        
        // Gives the stored volume a default of 1 on the first run only.
        if (!PlayerPrefs.HasKey("Volume"))
        {
            PlayerPrefs.SetFloat("Volume", 1);
        }

    }

    /// <summary>
    /// Google login. If the platform user is not authenticated yet, it authenticates first and then
    /// authorizes the backend with the ID token. Otherwise it authorizes directly. Success marks
    /// both login flags and continues to NickNameCheck. Failure hides the loader and shows the
    /// network warning (menu index 113).
    /// </summary>
    public void GoogleLogin()
    {
        if (!Social.localUser.authenticated)
        {
            gameManager.loadingImage.SetActive(true);
            Social.localUser.Authenticate((bool success) => {
                if (success) //로그인이 성공한 경우
                {
                    BackEnd.BackendReturnObject BRO = Backend.BMember.AuthorizeFederation(GetTokens(), FederationType.Google, "gpgs");

                    if (BRO.IsSuccess())
                    {
                        login_Check = true;
                        gameManager.loadingImage.SetActive(false);
                        federation_Check = true;
                        NickNameCheck();
                    }
                    else
                    {

                        gameManager.loadingImage.SetActive(false);
                        warningCanvas.SetActive(true);
                        warningText.text = GameManager.gameManager.menu[113][GameManager.gameManager.nation].ToString();

                    }
                    // After a failed authorization, statuses 408, 503 and 504 set the same warning
                    // again. Other failure codes already got it from the else branch.
                    switch (BRO.GetStatusCode())
                    {
                        case "408": // HTTP Request Timeout
                            warningCanvas.SetActive(true);
                            warningText.text = GameManager.gameManager.menu[113][GameManager.gameManager.nation].ToString();
                            break;
                        case "503": // Service Unavailable              
                            warningCanvas.SetActive(true);
                            warningText.text = GameManager.gameManager.menu[113][GameManager.gameManager.nation].ToString();
                            break;
                        case "504": // Gateway Timeout  
                            warningCanvas.SetActive(true);
                            warningText.text = GameManager.gameManager.menu[113][GameManager.gameManager.nation].ToString();
                            break;
                    }
                }
                else //로그인 실패한 경우
                {
                    gameManager.loadingImage.SetActive(false);
                    Debug.Log("Login failed for some reason");
                }
            });
        }
        else
        {
            // This already-authenticated branch has no status switch; any failure gets the single
            // warning above it.
            gameManager.loadingImage.SetActive(true);
            BackEnd.BackendReturnObject BRO = Backend.BMember.AuthorizeFederation(GetTokens(), FederationType.Google, "gpgs");

            if (BRO.IsSuccess())
            {
                login_Check = true;
                gameManager.loadingImage.SetActive(false);
                federation_Check = true;
                NickNameCheck();
            }
            else
            {

                gameManager.loadingImage.SetActive(false);
                warningCanvas.SetActive(true);
                warningText.text = GameManager.gameManager.menu[113][GameManager.gameManager.nation].ToString();

            }
        }
    }

    /// <summary>
    /// Returns the Play Games ID token only while the platform user is authenticated. Otherwise it
    /// logs and returns null.
    /// </summary>
    public string GetTokens()
    {
        if (PlayGamesPlatform.Instance.localUser.authenticated)
        {
            return PlayGamesPlatform.Instance.GetIdToken();

        }
        else
        {
            Debug.Log("접속되어있지 않습니다. PlayGamesPlatform.Instance.localUser.authenticated :  fail");

        }
        return null;
    }

    public void Move_Update()
    {
        Application.OpenURL("market://details?id=com.example.game");
    }

    /// <summary>
    /// On failure it sets check to 1, so closing the warning calls MoveIntroScene to reload the
    /// intro. On success it does nothing.
    /// </summary>
    public void backendCallback()
    {
        if (Backend.IsInitialized)
        {
        }
        else
        {
            check = 1;
            warningCanvas.SetActive(true);
            warningText.text = GameManager.gameManager.menu[113][GameManager.gameManager.nation].ToString();
            return;
        }
    }

    /// <summary>
    /// Builds the confirmation text as localized prefix (133), typed nickname, localized suffix
    /// (108). It sets check to 2 so Warning_x later reopens the nickname form.
    /// </summary>
    public void Nick()
    {
        check = 2;
        sb.Remove(0, sb.Length);
        sb.Append(gameManager.menu[133][gameManager.nation]);
        sb.Append(nickNameText.text);
        sb.Append(gameManager.menu[108][gameManager.nation]);
        checkNinkNamteText.text = sb.ToString();
        if(gameManager.nation == "en")
        {
            checkNinkNamteText.fontStyle = FontStyle.Normal;
        }
    }




    /// <summary>
    /// Waits 0.3 s, then raises the volume by 0.5 per second, so reaching 1 from 0 takes about 2 s.
    /// Only then does it start the title and touch-prompt fades.
    /// </summary>
    IEnumerator VolumeFadein()
    {
        yield return YieldInstructionCache.WaitForSeconds(0.3f);
        windSound.Play();
        while (AudioListener.volume < 1)
        {
            AudioListener.volume += 0.5f * Time.deltaTime;
            yield return null;
        }
        StartCoroutine(TitleFadeIn());
        StartCoroutine(FadeOut2());

        title.gameObject.SetActive(true);
    }
    IEnumerator VolumeFadein2()
    {
        yield return YieldInstructionCache.WaitForSeconds(1f);
        backGroundSound.Play();
    }
    /// <summary>
    /// Raises the title alpha by 0.5 per second until it reaches 1; from 0 that takes about 2 s.
    /// </summary>
    IEnumerator TitleFadeIn()
    {
        Color startColor = title.color;
        title.color = startColor;

        while (startColor.a < 1)
        {

            startColor.a = startColor.a + 0.5f * Time.deltaTime;

            title.color = startColor;

            yield return null;
        }
    }

    /// <summary>
    /// Lowers the white overlay alpha by 0.5 per second after a 0.1 s wait; from 1 that takes about
    /// 2 s.
    /// </summary>
    IEnumerator FadeOut()
    {

        yield return YieldInstructionCache.WaitForSeconds(0.1f);

        Color startColor = whiteImage.color;

        whiteImage.color = startColor;

        while (startColor.a > 0)
        {

            startColor.a = startColor.a - 0.5f * Time.deltaTime;

            whiteImage.color = startColor;

            yield return null;
        }
    }

    /// <summary>
    /// Raises the touch text alpha at 0.8 per second, so 0 to 1 takes about 1.25 s. It starts the
    /// pulsing scale at the same time and enables the touch image only when the fade is done.
    /// </summary>
    IEnumerator FadeOut2()
    {

        startTouchText.gameObject.SetActive(true);

        yield return YieldInstructionCache.WaitForSeconds(0.1f);

        Color startColor = startTouchText.color;

        startTouchText.color = startColor;

        StartCoroutine(TextScale());

        while (startColor.a < 1)
        {

            startColor.a = startColor.a + 0.8f * Time.deltaTime;

            startTouchText.color = startColor;

            yield return null;
        }
        touchImage.gameObject.SetActive(true);
    }

    /// <summary>
    /// Pulses the prompt scale between about 0.8 and 0.85 at 0.07 per second, so one sweep takes
    /// roughly 0.7 s. The direction flips at each bound, and the loop ends when firstCheck becomes
    /// true.
    /// </summary>
    IEnumerator TextScale()
    {
        float textScale = 1;

        while (!firstCheck)
        {
            if (startTouchText.gameObject.transform.localScale.x > 0.85f)
            {
                textScale = -1f;
            }

            if (startTouchText.gameObject.transform.localScale.x < 0.8f)
            {
                textScale = 1f;
            }

            startTouchText.transform.localScale = startTouchText.transform.localScale + new Vector3(0.07f * textScale * Time.deltaTime, 0.07f * textScale * Time.deltaTime, 0);

            yield return null;
        }
    }
    /// <summary>
    /// Any other value of check (0) closes nothing here.
    /// </summary>
    public void Warning_x()
    {
        if (check == 1)
        {
            gameManager.MoveIntroScene();
        }
        else if (check == 2)
        {
            // Reopens the nickname form with text1 shown and text2 hidden, then clears check so a
            // later warning does not reopen it.
            nickNameCanvas.SetActive(true);
            text1.SetActive(true);
            text2.SetActive(false);
            check = 0;
        }
    }

    /// <summary>
    /// Validates the typed nickname and, if it is accepted, creates it on the server along with the
    /// starting records.
    /// </summary>
    public void NickNameSet()
    {
        // Removes every run of characters outside Latin letters, digits and Hangul syllables. If
        // the result differs from the input, the input held a disallowed character. For example,
        // "ab_c" becomes "abc" and is rejected. Input already made only of allowed characters
        // passes unchanged.
        ObscuredString name = Regex.Replace(nickNameText.text, @"[^a-zA-Z0-9가-힣]{1,10}", string.Empty, RegexOptions.Singleline);
        if (!nickNameText.text.Equals((string)name) || nickNameText.text == string.Empty)
        {
            // Empty or invalid input clears the field and shows the character-rule warning (index
            // 109).
            nickNameText.text.Remove(0, nickNameText.text.Length);
            nickNameText.text = string.Empty;
            warningCanvas.SetActive(true);
            warningText.text = GameManager.gameManager.menu[109][GameManager.gameManager.nation].ToString(); // 영어, 숫자, 한글 10글자 이내
            if (gameManager.nation == "en")
            {
                warningText.fontStyle = FontStyle.Normal;
            }
        }
        else
        {


            BackEnd.BackendReturnObject BRO = Backend.BMember.CreateNickname(false, nickNameText.text);

            // Status 409 means the nickname is already taken. Any other failure, or a failed
            // starting record, shows the network warning and the scene stays.
            if (BRO.GetStatusCode() == "409")
            {
                warningCanvas.SetActive(true);
                warningText.text = GameManager.gameManager.menu[112][GameManager.gameManager.nation].ToString(); // 중복된 닉네임
            }
            else if (!BRO.IsSuccess() || !GameInfoInsert())
            {
                warningCanvas.SetActive(true);
                warningText.text = GameManager.gameManager.menu[113][GameManager.gameManager.nation].ToString();
            }
            else
            {
                // The starting records were written before the scene changes. The quest counter is
                // reset locally for the new player.
                PlayerPrefs.SetInt("Quest", 0);
                gameManager.MoveScene1();
            }
        }



    }
    /// <summary>
    /// Shows the nick text in Bold when it contains a character found by IsContainHangul, and in
    /// Normal style otherwise.
    /// </summary>
    public void CheckHangul()
    {
        if (IsContainHangul(nick.text))
        {
            nick.fontStyle = FontStyle.Bold;
        }
        else
        {
            nick.fontStyle = FontStyle.Normal;
        }
    }

    /// <summary>
    /// Returns true at the first character whose Unicode category is OtherLetter. Hangul falls in
    /// that category, as do other scripts without letter case, so any of them triggers true. An
    /// empty string returns false.
    /// </summary>
    public bool IsContainHangul(string s)
    {
        char[] arr = s.ToCharArray();

        foreach (char a in arr)
        {
            if (System.Char.GetUnicodeCategory(a) == System.Globalization.UnicodeCategory.OtherLetter)
            {
                return true;
            }
        }
        return false;
    }


    /// <summary>
    /// Called on the first touch. It tries to log in with the backend token stored from an earlier
    /// session. Success goes to NickNameCheck with federation_NickName_Check set. Failure ends the
    /// prompt pulse and shows the login panel.
    /// </summary>
    public void FirstTouch()
    {
        BackEnd.BackendReturnObject BRO = Backend.BMember.LoginWithTheBackendToken();

        if (BRO.IsSuccess())
        {
            federation_NickName_Check = true;
            NickNameCheck();

        }

        else
        {
            firstCheck = true;
            startTouchText.gameObject.SetActive(false);
            login.SetActive(true);
        }

        // Statuses 408, 503 and 504 additionally show the network warning, even though the login
        // panel may already be open.
        switch (BRO.GetStatusCode())
        {
            case "408": // HTTP Request Timeout
                warningCanvas.SetActive(true);
                warningText.text = GameManager.gameManager.menu[113][GameManager.gameManager.nation].ToString();
                break;
            case "503": // Service Unavailable              
                warningCanvas.SetActive(true);
                warningText.text = GameManager.gameManager.menu[113][GameManager.gameManager.nation].ToString();
                break;
            case "504": // Gateway Timeout  
                warningCanvas.SetActive(true);
                warningText.text = GameManager.gameManager.menu[113][GameManager.gameManager.nation].ToString();
                break;
        }

    }

    /// <summary>
    /// Reads the user info. A stored nickname sends the player to the main scene. Without one, a
    /// token-only session (no explicit login this run) is logged out and sent back to the login
    /// panel, and an explicit login opens the nickname form. If GetUserInfo fails, nothing changes.
    /// </summary>
    public void NickNameCheck()
    {
        BackEnd.BackendReturnObject BRO = Backend.BMember.GetUserInfo();
        if (BRO.IsSuccess())
        {
            JsonData json = BRO.GetReturnValuetoJSON()["row"]["nickname"];

            if (json != null)
            {
                gameManager.MoveLoadingMainScene();
            }
            else
            {
                if (federation_NickName_Check && !login_Check)
                {
                    Backend.BMember.Logout();
                    firstCheck = true;
                    startTouchText.gameObject.SetActive(false);
                    login.SetActive(true);
                }
                else
                {
                    nickNameCanvas.SetActive(true);
                    text1.SetActive(true);
                    text2.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Device login that uses the device unique identifier as both ID and password. Success sets
    /// login_Check and continues to NickNameCheck; any failure falls through to CustomSignUp.
    /// </summary>
    public void CustomLogin()
    {
        BackEnd.BackendReturnObject BRO = Backend.BMember.CustomLogin(SystemInfo.deviceUniqueIdentifier, SystemInfo.deviceUniqueIdentifier, string.Empty);
        // 단말기을 식별하는 고유 ID를 받아오는 함수

        if (BRO.IsSuccess())
        {
            login_Check = true;
            NickNameCheck();
        }
        else
        {
            CustomSignUp();
        }

        switch (BRO.GetStatusCode())
        {
            case "408": // HTTP Request Timeout
                warningCanvas.SetActive(true);
                warningText.text = GameManager.gameManager.menu[113][GameManager.gameManager.nation].ToString();
                break;
            case "503": // Service Unavailable              
                warningCanvas.SetActive(true);
                warningText.text = GameManager.gameManager.menu[113][GameManager.gameManager.nation].ToString();
                break;
            case "504": // Gateway Timeout  
                warningCanvas.SetActive(true);
                warningText.text = GameManager.gameManager.menu[113][GameManager.gameManager.nation].ToString();
                break;
        }
    }

    /// <summary>
    /// Signs up with the same device identifier as ID and password, then runs NickNameCheck
    /// whatever the sign-up returned. Statuses 408, 503 and 504 also show the network warning.
    /// </summary>
    public void CustomSignUp()
    {
        BackEnd.BackendReturnObject BRO = Backend.BMember.CustomSignUp(SystemInfo.deviceUniqueIdentifier, SystemInfo.deviceUniqueIdentifier, string.Empty);
        // register a new Game account based on the user's device UUID
        NickNameCheck();

        switch (BRO.GetStatusCode())
        {
            case "408": // HTTP Request Timeout
                warningCanvas.SetActive(true);
                warningText.text = GameManager.gameManager.menu[113][GameManager.gameManager.nation].ToString();
                break;
            case "503": // Service Unavailable              
                warningCanvas.SetActive(true);
                warningText.text = GameManager.gameManager.menu[113][GameManager.gameManager.nation].ToString();
                break;
            case "504": // Gateway Timeout  
                warningCanvas.SetActive(true);
                warningText.text = GameManager.gameManager.menu[113][GameManager.gameManager.nation].ToString();
                break;
        }
    }
    /// <summary>
    /// Creates the three starting records: item, character and Public_Info. The key names are the
    /// stored field names, so renaming one changes what the server keeps. Returns false at the
    /// first insert that fails.
    /// </summary>
    public bool GameInfoInsert()
    {
        // Every potion count starts at 0.
        Dictionary<string, int> dic = new Dictionary<string, int>
        {
            {"blue_potion", 0}
            , {"red_potion", 0 }
            , {"orange_potion", 0 }
            , { "purple_potion",  0}
            , { "rainbow_potion",  0}
        };

        // Sixteen characters, each with the value 0 in the item record.
        Dictionary<string, int> dic2 = new Dictionary<string, int>
        {
            {"Black_knight", 0}
            , {"White_knight", 0 }
            , {"King's_knight", 0 }
            , { "King's_women_knight",  0}
            , { "King's_Sentry",  0}
            , { "Skeleton_king",  0}
            , { "Skeleton_knight",  0}
            , { "Skeleton_Sentry",  0}
            , { "Grand",  0}
            , { "Skeleton",  0}
            , { "Merry",  0}
            , { "Duver",  0}
            , { "Durabel",  0}
            , { "King",  0}
            , { "Queen",  0}
            , { "Princess",  0}
        };



        // The item record holds map 0, gem 0, coin 0, hp 100, and the two dictionaries above as
        // nested fields.
        Param param = new Param();

        param.Add("map", 0);
        param.Add("gem", 0);
        param.Add("coin", 0);
        param.Add("hp", 100);
        param.Add("potion", dic);
        param.Add("character", dic2);

        if (!BackEnd.Backend.GameInfo.Insert("item", param).IsSuccess())
            return false;


        // Character levels start at 0, except King's_knight_Level, which starts at 1.
        Dictionary<string, int> dic3 = new Dictionary<string, int>
        {
            {"Black_knight_Level", 0}
            , {"White_knight_Level", 0 }
            , {"King's_knight_Level", 1 }
            , { "King's_women_knight_Level", 0}
            , { "King's_Sentry_Level",  0}
            , { "Skeleton_king_Level",  0}
            , { "Skeleton_knight_Level",  0}
            , { "Skeleton_Sentry_Level",  0}
            , { "Grand_Level",  0}
            , { "Skeleton_Level",  0}
            , { "Merry_Level",  0}
            , { "Duver_Level",  0}
            , { "Durabel_Level",  0}
            , { "King_Level",  0}
            , { "Queen_Level",  0}
            , { "Princess_Level",  0}
        };


        // One challenge counter and one success counter for each of stages 1 to 14, 28 entries in
        // all, every one starting at 0.
        Dictionary<string, int> dic4 = new Dictionary<string, int>
        {
            {"stage_1_challenge_Count", 0}
            , {"stage_1_success_Count", 0}
            , {"stage_2_challenge_Count", 0}
            , {"stage_2_success_Count", 0}
            , {"stage_3_challenge_Count", 0}
            , {"stage_3_success_Count", 0}
            , {"stage_4_challenge_Count", 0}
            , {"stage_4_success_Count", 0}
            , {"stage_5_challenge_Count", 0}
            , {"stage_5_success_Count", 0}
            , {"stage_6_challenge_Count", 0}
            , {"stage_6_success_Count", 0}
            , {"stage_7_challenge_Count", 0}
            , {"stage_7_success_Count", 0}
            , {"stage_8_challenge_Count", 0}
            , {"stage_8_success_Count", 0}
            , {"stage_9_challenge_Count", 0}
            , {"stage_9_success_Count", 0}
            , {"stage_10_challenge_Count", 0}
            , {"stage_10_success_Count", 0}
            , {"stage_11_challenge_Count", 0}
            , {"stage_11_success_Count", 0}
            , {"stage_12_challenge_Count", 0}
            , {"stage_12_success_Count", 0}
            , {"stage_13_challenge_Count", 0}
            , {"stage_13_success_Count", 0}
            , {"stage_14_challenge_Count", 0}
            , {"stage_14_success_Count", 0}
        };




        Param param2 = new Param();
        param2.Add("character_Level", dic3);
        param2.Add("challenge_success_count", dic4);
        param2.Add("stage", 1);
        // SignUp_Type records the login path: 1 after Google federation, 0 for the device-ID path.
        if (federation_Check)
        {
            param2.Add("SignUp_Type", 1);
        }
        else
        {
            param2.Add("SignUp_Type", 0);
        }

        if (!Backend.GameInfo.Insert("character", param2).IsSuccess())
            return false;


        // The Public_Info record is the last insert, and its success is the method's result. It
        // sets current_character to 2 and gives all fourteen stage fields the same starting value.
        Param param3 = new Param();

        param3.Add("current_character", 2);
        param3.Add("stage_one", 9999989);
        param3.Add("stage_two", 9999989);
        param3.Add("stage_three", 9999989);
        param3.Add("stage_four", 9999989);
        param3.Add("stage_five", 9999989);
        param3.Add("stage_six", 9999989);
        param3.Add("stage_seven", 9999989);
        param3.Add("stage_eight", 9999989);
        param3.Add("stage_nine", 9999989);
        param3.Add("stage_ten", 9999989);
        param3.Add("stage_eleven", 9999989);
        param3.Add("stage_twelve", 9999989);
        param3.Add("stage_thirteen", 9999989);
        param3.Add("stage_fourteen", 9999989);

        return Backend.GameInfo.Insert("Public_Info", param3).IsSuccess();



    }
    /// <summary>
    /// Sways both heads by the same angle every frame at 1.5 degrees per second times a. The
    /// direction comes only from the left head's quaternion z component, which flips a below
    /// -0.6140272 and above -0.6057631, so the two heads move together.
    /// </summary>
    private void Update()
    {
        if (leftHead.transform.rotation.z < -0.6140272f)
        {
            a = -1;
        }
        else if (leftHead.transform.rotation.z > -0.6057631f)
        {
            a = 1;
        }

        leftHead.transform.Rotate(0, 0, -1.5f * a * Time.deltaTime);
        rightHead.transform.Rotate(0, 0, -1.5f * a * Time.deltaTime);
    }
}
