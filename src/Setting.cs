/*
 * Runs the settings panel. When enabled, it restores the music, sound-effect, joystick-side, push
 * and volume choices from PlayerPrefs. When disabled, it writes the music and sound-effect choices
 * back from the toggle buttons. It also redeems coupons for gems through the backend, links a
 * custom account to Google sign-in, and logs the player out. Preferences use 0 for on (or the
 * right-hand joystick) and -1 for off (or the left), so a key never written, which PlayerPrefs
 * reads as 0, counts as on. Coupon rewards and the Google link both write to the backend and then
 * read the row back into the copy cached in mainServer or mainServer_Chr.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using BackEnd;
using GooglePlayGames;

public class Setting : MonoBehaviour
{
    public Slider materVolumeSlider;
    public ObscuredInt musicSetting;
    public ObscuredInt sfxSetting;
    /// <summary>
    /// Holds the last slider value that was applied or saved; the save methods write it to the
    /// "Volume" pref.
    /// </summary>
    public ObscuredFloat volume;
    public ObscuredBool clearCheck = false;

    public UI ui;

    public GameObject button_Music_On;
    public GameObject button_Music_Off;

    public GameObject button_Sfx_On;
    public GameObject button_Sfx_Off;

    public GameObject joyStick_Right;
    public GameObject joyStick_Left;


    public GameObject push_On;
    public GameObject push_Off;

    public MainServer mainServer;

    public Text coupon_Text;
    public GameObject coupon_canvas;


    public Image google_Image;
    public Text google_Text;

    /// <summary>
    /// SignUp_Type in the first cached row of its character table gates GoogleLogin and sets how
    /// the Google button looks.
    /// </summary>
    public MainServer_Chr mainServer_Chr;


    private void Start()
    {
        // Only mainServer_Chr is null-checked here. When the account is already Google-linked, the
        // button is greyed to RGB 0.6588 (about 168 of 255) and relabeled with menu entry 165 in
        // the current language.
        if (mainServer_Chr != null && mainServer_Chr.character["rows"][0]["SignUp_Type"]["N"].ToString() == "1")
        {
            google_Image.color = new Color(0.6588f, 0.6588f, 0.6588f);
            google_Text.text = GameManager.gameManager.menu[165][GameManager.gameManager.nation].ToString();
            google_Text.color = new Color(0.6588f, 0.6588f, 0.6588f);
        }

    }

    /// <summary>
    /// Redeems the typed code synchronously. On success, the panel closes and the returned uuid
    /// picks the gem amount; a uuid not listed closes the panel without a reward. On failure,
    /// status codes 410, 409, 404 and 400 each show a warning, with 404 and 400 sharing one text.
    /// Any other code shows nothing.
    /// </summary>
    public void UesCoupon()
    {
        BackendReturnObject bro = Backend.Coupon.UseCoupon(coupon_Text.text);

        if (bro.IsSuccess())
        {
            coupon_canvas.SetActive(false);
            
            switch(bro.GetReturnValuetoJSON()["uuid"].ToString())
            {
                case "9df256a0-25f9-11e9-ac72-c73d621f067e":

                    Coupon_Reward("(출시기념)카페 회원가입 쿠폰", 200);

                    break;

                case "62ad79d0-25c2-11e9-b31b-d10f3b15a431":

                    Coupon_Reward("(출시기념)구글플레이 이벤트", 300);

                    break;

                case "750e3a50-2c85-11e9-8003-b1bfafbb17a9":

                    Coupon_Reward("광고 사과의 의미 쿠폰", 300);

                    break;



            }


        }
        else
        {
            switch(bro.GetStatusCode())
            {
                case "410":

                    mainServer.warningPopUp.SetActive(true);
                    mainServer.waringText.text = "<b><size=55>기간 만료된 쿠폰입니다.</size></b>";

                    break;

                case "409":


                    mainServer.warningPopUp.SetActive(true);
                    mainServer.waringText.text = "<b><size=55>두 번 이상 사용은 불가능합니다.</size></b>";

                    break;

                case "404":


                    mainServer.warningPopUp.SetActive(true);
                    mainServer.waringText.text = "<b><size=55>이미 사용한 쿠폰이거나 잘못된 쿠폰입니다.</size></b>";

                    break;

                case "400":


                    mainServer.warningPopUp.SetActive(true);
                    mainServer.waringText.text = "<b><size=55>이미 사용한 쿠폰이거나 잘못된 쿠폰입니다.</size></b>";

                    break;


            }
        }



    }

    /// <summary>
    /// Grants number gems and records the change. Previous_Gem is read from the cached item row
    /// before Increase_Gem. item_Json is then fetched again, so After_gem shows the new server
    /// value. Both values go to "Coupon_Log" together with the coupon label. The InsertLog callback
    /// is empty, so its result is ignored.
    /// </summary>
    public void Coupon_Reward(string what_coupon, int number)
    {
        
        Param param = new Param();

        param.Add("what_coupon", what_coupon);
        param.Add("Previous_Gem", mainServer.item_Json["rows"][0]["gem"]["N"].ToString());

        mainServer.mainSound.CoinSound();
        mainServer.Increase_Gem(number, false, true);
        mainServer.item_Json = Backend.GameInfo.GetPrivateContents("item").GetReturnValuetoJSON();
        mainServer.Gem_Update();

        mainServer.warningPopUp.SetActive(true);
        // sb is emptied before the message is built and again after it is copied to waringText, so
        // text from other uses neither gets in nor stays behind.
        mainServer.mainServer_Potion.sb.Remove(0, mainServer.mainServer_Potion.sb.Length);
        // For 200 gems in "en", the message is "Got ", then "<color=#AF17C3>", menu entry 56,
        // "</color> 200" and menu entry 163. Other languages make the entry bold, and zh_TW adds a
        // bold suffix after the colored part.
        if (GameManager.gameManager.nation == "en")
        {
            mainServer.mainServer_Potion.sb.Append("Got ");
        }

        mainServer.mainServer_Potion.sb.Append("<color=#AF17C3>");
        if (GameManager.gameManager.nation!="en")
        mainServer.mainServer_Potion.sb.Append("<b>");
        mainServer.mainServer_Potion.sb.Append(GameManager.gameManager.menu[56][GameManager.gameManager.nation].ToString());
        if (GameManager.gameManager.nation != "en")
            mainServer.mainServer_Potion.sb.Append("</b>");
        mainServer.mainServer_Potion.sb.Append("</color>");

        if (GameManager.gameManager.nation == "zh_TW")
            mainServer.mainServer_Potion.sb.Append("<b>獲得</b>");

        mainServer.mainServer_Potion.sb.Append(" ");
        mainServer.mainServer_Potion.sb.Append(number);

        mainServer.mainServer_Potion.sb.Append(GameManager.gameManager.menu[163][GameManager.gameManager.nation].ToString());
        mainServer.waringText.text = mainServer.mainServer_Potion.sb.ToString();
        mainServer.mainServer_Potion.sb.Remove(0, mainServer.mainServer_Potion.sb.Length);

        param.Add("After_gem", mainServer.item_Json["rows"][0]["gem"]["N"].ToString());

        Backend.GameInfo.InsertLog("Coupon_Log", param, callback => { });
       
    }

    public void Logout()
    {
        // Logs out of the backend first, then returns to the intro scene through the game manager.
        Backend.BMember.Logout();
        mainServer.gameManager.MoveIntroScene();

    }

    public void GoogleLogin()
    {
        // Only custom accounts (SignUp_Type "0") go on to link. Unity's Social user is
        // authenticated first if needed, and a failed attempt is only logged. Accounts of any
        // other type are shown menu entry 164 as a warning.
        if (mainServer_Chr.character["rows"][0]["SignUp_Type"]["N"].ToString() == "0")
        {
            if (UnityEngine.Social.localUser.authenticated)
            {
                Check_GoogleID();
            }
            else
            {
                UnityEngine.Social.localUser.Authenticate((bool success) =>
                {
                    if (success)
                    {
                        Check_GoogleID();
                    }
                    else
                    {
                        Debug.Log("Login failed for some reason");
                    }
                });
            }
        }
        else
        {
            mainServer.warningPopUp.SetActive(true);
            mainServer.waringText.text = GameManager.gameManager.menu[164][GameManager.gameManager.nation].ToString();

        }
    }

    public void Check_GoogleID()
    {
        // Checks whether the current Google token already belongs to a backend user. A 204 goes on
        // to link this account, and a 200 warns that the Google id is already linked elsewhere.
        BackendReturnObject check_Google = Backend.BMember.CheckUserInBackend(GetTokens(), BackEnd.FederationType.Google);

        switch (check_Google.GetStatusCode())
        {
            case "204":

                ChangeCustomToGoogle();

                break;
            case "200":

                mainServer.warningPopUp.SetActive(true);
                mainServer.waringText.text = "<b><size=55>이 구글 아이디는 다른 계정에 연동이 되어있습니다.</size></b>";

                break;
        }

        // Any failure also shows the network message.
        if (!check_Google.IsSuccess())
        {
            mainServer.warningPopUp.SetActive(true);
            mainServer.waringText.text = "<b><size=55>네트워크 연결이 끊기거나 기기 재부팅이 필요합니다.</size></b>";
        }
    }

    public void ChangeCustomToGoogle()
    {
        // Converts the signed-in custom account into a Google-federated one, using the Play Games
        // id token.
        BackendReturnObject returnObject = Backend.BMember.ChangeCustomToFederation(GetTokens(), BackEnd.FederationType.Google);
        Debug.Log(returnObject);

        if (returnObject.IsSuccess())
        {
            //  SignUp_Type : 0   커스텀
            //  SingUp_Type : 1   구글   
            Param param = new Param();
            param.Add("SignUp_Type", 1);
            // The new sign-up type is saved, and the cached row read again, so Start and GoogleLogin
            // see the account as linked.
            Backend.GameInfo.Update("character", mainServer_Chr.inDate2, param);
            mainServer_Chr.character = Backend.GameInfo.GetPrivateContents("character").GetReturnValuetoJSON();

            // Uses the same grey and label as Start, so the button looks linked without reopening
            // the panel.
            google_Image.color = new Color(0.6588f, 0.6588f, 0.6588f);
            google_Text.text = GameManager.gameManager.menu[165][GameManager.gameManager.nation].ToString();
            google_Text.color = new Color(0.6588f, 0.6588f, 0.6588f);
                                                        
            mainServer.warningPopUp.SetActive(true);
            mainServer.waringText.text = GameManager.gameManager.menu[166][GameManager.gameManager.nation].ToString();

        }
        else
        {
            mainServer.warningPopUp.SetActive(true);
            mainServer.waringText.text = GameManager.gameManager.menu[167][GameManager.gameManager.nation].ToString();
        }
    }

    /// <summary>
    /// Returns the Play Games id token. When Play Games reports no signed-in user, it logs a line
    /// and returns null, which the backend calls receive as is.
    /// </summary>
    private string GetTokens()
    {
        if (GooglePlayGames.PlayGamesPlatform.Instance.localUser.authenticated)
        {
            return GooglePlayGames.PlayGamesPlatform.Instance.GetIdToken();
        }
        else
        {
            Debug.Log("접속되어있지 않습니다. PlayGamesPlatform.Instance.localUser.authenticated :  fail");

            return null;
        }
    }

    

    /// <summary>
    /// Plays the button sound when effects are on, then hides the panel. Deactivation runs
    /// OnDisable at once, which saves the music and effect toggles. After that, the volume is
    /// applied to AudioListener and saved under "Volume".
    /// </summary>
    public void SaveMusicAndSfxSetting()
    { 
       
            if (SfxSetting() == 0)
            {
                ui.buttonSound.Play();
            }
            gameObject.SetActive(false);

            //음악 크기
            AudioListener.volume = materVolumeSlider.value;

            volume = materVolumeSlider.value;


            PlayerPrefs.SetFloat("Volume", volume);

    }

    /// <summary>
    /// Applies the slider live without saving; SaveMusicAndSfxSetting or SaveMusicAndSfxSetting2
    /// persist it.
    /// </summary>
    public void MaterSound()
    {
        //음악 크기
        AudioListener.volume = materVolumeSlider.value;
        volume = materVolumeSlider.value;


    }

    /// <summary>
    /// Works like SaveMusicAndSfxSetting but plays no sound and leaves AudioListener.volume alone.
    /// It hides the panel, which saves the toggles in OnDisable, and stores the slider value.
    /// </summary>
    public void SaveMusicAndSfxSetting2()
    {
        gameObject.SetActive(false);
        //음악 크기
       
        volume = materVolumeSlider.value;

        PlayerPrefs.SetFloat("Volume", volume);
    }

    /// <summary>
    /// Turning push off writes -1 and removes this device's token from the backend. PushOn writes 0
    /// and registers the token again. Each backend result is logged.
    /// </summary>
    public void PushOff()
    {
        PlayerPrefs.SetInt("Push", -1);
        Debug.Log(Backend.Android.DeleteDeviceToken());
    }

    public void PushOn()
    {
        PlayerPrefs.SetInt("Push", 0);
        Debug.Log(Backend.Android.PutDeviceToken());
    }

    public void JoyStick_Right()
    {
        // JoyStick 0 selects the right-hand layout and -1 the left, matching what OnEnable shows.
        PlayerPrefs.SetInt("JoyStick", 0);
    }

    public void JoyStick_left()
    {
        PlayerPrefs.SetInt("JoyStick", -1);
    }





    public void MusicOff()
    {
        // -1 means off and MusicOn writes 0. SfxOff and SfxOn use the same values under "Sfx".
        PlayerPrefs.SetInt("Music", -1);

    }

    public void MusicOn()
    {
        PlayerPrefs.SetInt("Music", 0);
    }

    public void SfxOff()
    {
        PlayerPrefs.SetInt("Sfx", -1);

    }

    public void SfxOn()
    {
        PlayerPrefs.SetInt("Sfx", 0);
    }

    public int MusicSetting()
    {
        // Each getter reads PlayerPrefs and passes the value through an Obscured type before
        // returning it as a plain number. A missing key reads as 0, or 0.0 for volume.
        ObscuredInt musicSetting2 = PlayerPrefs.GetInt("Music");

        return musicSetting2;
    }

    public int SfxSetting()
    {
        ObscuredInt sfxSetting2 = PlayerPrefs.GetInt("Sfx");

        return sfxSetting2;
    }
    public float VolumeSetting()
    {
        ObscuredFloat volume2 = PlayerPrefs.GetFloat("Volume");


        return volume2;
    }

    public int JoyStickSetting()
    {
        ObscuredInt joystick = PlayerPrefs.GetInt("JoyStick");

        return joystick;
    }

    public int PushSetting()
    {
        ObscuredInt push = PlayerPrefs.GetInt("Push");

        return push;
    }

    public void Clear()
    {
        // Deletes every saved preference. Afterwards each getter reads 0: music, effects and push
        // on, joystick on the right, volume 0.
        PlayerPrefs.DeleteAll();

    }




    private void OnEnable()
    {
        // Values other than 0 and -1 leave the buttons as they were. The joystick and push pairs
        // are touched only when their first object is assigned, so panels without them skip that
        // step.
        if (MusicSetting() == 0)
        {
            button_Music_On.SetActive(true);
            button_Music_Off.SetActive(false);
        }
        else if (MusicSetting() == -1)
        {
            button_Music_On.SetActive(false);
            button_Music_Off.SetActive(true);
        }

        if (SfxSetting() == 0)
        {
            button_Sfx_On.SetActive(true);
            button_Sfx_Off.SetActive(false);
        }
        else if (SfxSetting() == -1)
        {
            button_Sfx_On.SetActive(false);
            button_Sfx_Off.SetActive(true);
        }

        if (JoyStickSetting() == 0 && joyStick_Right!=null)
        {
            joyStick_Right.SetActive(true);
            joyStick_Left.SetActive(false);
        }
        else if (JoyStickSetting() == -1 && joyStick_Right != null)
        {
            joyStick_Right.SetActive(false);
            joyStick_Left.SetActive(true);
        }


        if (PushSetting() == 0 && push_On != null)
        {
            push_On.SetActive(true);
            push_Off.SetActive(false);
        }
        else if (PushSetting() == -1 && push_On != null)
        {
            push_On.SetActive(false);
            push_Off.SetActive(true);
        }


        // A volume never saved reads as 0, so the slider then starts at 0.
        materVolumeSlider.value = VolumeSetting();
    }

    private void OnDisable()
    {
        // Saves the toggles according to which On button is active, so any way of hiding the panel
        // stores them. Joystick, push and volume are not written here.
        if (button_Music_On.gameObject.activeSelf)
        {
            MusicOn();
        }
        else if (!button_Music_On.gameObject.activeSelf)
        {
            MusicOff();
        }

        if (button_Sfx_On.gameObject.activeSelf == true)
        {
            SfxOn();
        }
        else if (!button_Sfx_On.gameObject.activeSelf)
        {
            SfxOff();
        }
    }
}
