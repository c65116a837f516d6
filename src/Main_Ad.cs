/*
 * Drives four rewarded-ad buttons (map, coin, gem and potion), each with its own cooldown of 2, 2,
 * 3 and 1 hours. The last watch time for each button is stored as text in the player's "Ad" row on
 * the backend. Start, and the resume branch of OnApplicationPause, load server time into
 * mainServer.current_time and the row into ad_table. The four Check methods then either start a
 * countdown coroutine or put the button in its "AD" state. A Click method refetches server time
 * and the row and, once the cooldown has passed, asks aD_Controller for an ad. The Reward methods
 * stamp the new watch time, grant items or a potion, schedule a reminder, log the grant and fill
 * the popup.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using BackEnd;
using LitJson;
using System;
using Assets.SimpleAndroidNotifications;
using CodeStage.AntiCheat.ObscuredTypes;
using Corutin_Optimization;

public class Main_Ad : MonoBehaviour
{
    /// <summary>
    /// Holds the result of GetPrivateContents("Ad"). Its rows[0] carries ad_map, ad_coin, ad_gem
    /// and ad_potion as {"S": text}, and the row key under inDate.S. Every Reward method passes
    /// that key to Update, so the row must be loaded before any of them run.
    /// </summary>
    JsonData ad_table;      // 광고 테이블

    public MainServer mainServer;               // 서버 스크립트
    public AD_Controller aD_Controller;         // 광고 스크립트

    /// <summary>
    /// Scratch values shared by all Check and Click methods. Each call overwrites ad_time with one
    /// stored watch time and result with the elapsed span, so both hold only the latest check.
    /// </summary>
    public DateTime ad_time;

    public  TimeSpan result;

    public Text map_timer_text;              // 맵타이머
	public RectTransform map_RectTransform;  // 맵사진위치
    public GameObject map_Image;             // 맵사진

    public Text coin_timer_text;             // 골드타이머
    public RectTransform coin_RectTransform; // 골드사진위치
    public GameObject coin_Image;            // 골드유리

    public Text gem_timer_text;              // 젬타이머
    public RectTransform gem_RectTransform;  // 젬사진위치
    public GameObject gem_Image;             // 젬강아지

    public Text potion_timer_text;              // 포션타이머
    public RectTransform potion_RectTransform;  // 포션사진위치
    public GameObject potion_Image;             // 포션이미지

    /// <summary>
    /// Server time fetched by the Click and Reward methods. It is kept apart from
    /// mainServer.current_time, which the Check methods use and which only Start and a resume
    /// refresh.
    /// </summary>
    public DateTime current_Time;               // 현재 시간

    /// <summary>
    /// Set by every Reward method and read once by Sound_On, which plays the coin sound and clears
    /// it.
    /// </summary>
    public ObscuredBool Reward_check;           // 리워드 보호
    /// <summary>
    /// True from the moment the app resumes until Ad_co clears it. Every countdown loop exits when
    /// it sees this flag and leaves its button untouched, so the Checks in Ad_co can start fresh
    /// timers.
    /// </summary>
    ObscuredBool ad_check;                    // 광고 체크
    /// <summary>
    /// Set on pause so that only a resume following a real pause reloads data; Start clears it.
    /// </summary>
    ObscuredBool bPaused;                     // 백그라운드 체크


    /// <summary>
    /// After 0.1 s, re-enables every AudioSource found and restarts the music. After 0.2 s more,
    /// plays the coin sound once if a reward was granted since the last run.
    /// </summary>
    IEnumerator Sound_On()
    {
        yield return YieldInstructionCache.WaitForSeconds(0.1f);
        AudioSource[] musicSource = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
        for (int i = 0; i < musicSource.Length; i++)
            musicSource[i].enabled = true;
        mainServer.mainSound.MusicSound();
        yield return YieldInstructionCache.WaitForSeconds(0.2f);
        if (Reward_check)
        {
            mainServer.mainSound.CoinSound();
            Reward_check = false;
        }
    }

    void OnApplicationPause(bool pause)
    {
        if (pause)
            bPaused = true;

        else
        {
            // Only a resume that follows a pause reloads data. ad_check is raised first so
            // countdowns still running stop at their next frame instead of counting on from stale
            // times.
            if (bPaused)
            {
                bPaused = false;
                ad_check = true;
                // If the user info request fails, the scene returns to the intro and this method
                // exits early. ad_check stays true, so no countdown restarts here.
                var bro = Backend.BMember.GetUserInfo();
                if (bro.IsSuccess() == false)
                {
                    mainServer.gameManager.MoveIntroScene();
                    Debug.Log("서버초기화");
                    return;
                }
                // Refreshes the server time and the Ad row that the Check methods in Ad_co read.
                mainServer.current_time = DateTime.Parse(Backend.Utils.GetServerTime().GetReturnValuetoJSON()["utcTime"].ToString());
                ad_table = Backend.GameInfo.GetPrivateContents("Ad").GetReturnValuetoJSON();
                StartCoroutine(Ad_co());
            }
        }
    }

    /// <summary>
    /// The 0.2 s wait lets each running countdown see ad_check still true and exit. Clearing the
    /// flag at once would let the old timers keep going beside the new ones that the Checks start.
    /// </summary>
    IEnumerator Ad_co()
    {
        yield return YieldInstructionCache.WaitForSeconds(0.2f);
        ad_check = false;
        Ad_Map_Check();
        Ad_Coin_Check();
        Ad_Gem_Check();
        Ad_potion_Check();
    }


    /// <summary>
    /// Loads server time and the Ad row, then sets all four buttons. The Checks depend on both
    /// loads having already happened.
    /// </summary>
    private void Start()
    {
        bPaused = false;
        mainServer.current_time = DateTime.Parse(Backend.Utils.GetServerTime().GetReturnValuetoJSON()["utcTime"].ToString());
        ad_table = Backend.GameInfo.GetPrivateContents("Ad").GetReturnValuetoJSON();
        if (ad_table["rows"].Count == 0)
        {
            // With no row yet, one is inserted with the same fixed time in all four slots, then
            // read back so that ad_table holds the new row and its inDate key.
            Param param = new Param();
            // Written in the device's own date form, as every later ad time is, so Parse reads it back.
            string first_time = new DateTime(2019, 1, 5, 23, 45, 31).ToString();
            param.Add("ad_map", first_time);
            param.Add("ad_coin", first_time);
            param.Add("ad_gem", first_time);
            param.Add("ad_potion", first_time);
            Backend.GameInfo.Insert("Ad", param);
            ad_table = Backend.GameInfo.GetPrivateContents("Ad").GetReturnValuetoJSON();
            Ad_Map_Check();
            Ad_Coin_Check();
            Ad_Gem_Check();
            Ad_potion_Check();
        }

        else
        {
            Ad_Map_Check();
            Ad_Coin_Check();
            Ad_Gem_Check();
            Ad_potion_Check();
        }
    }

    /// <summary>
    /// Removes every scheduled local notification, including the reminders the Reward methods
    /// queue.
    /// </summary>
    public void CancelAll()
    {
        NotificationManager.CancelAll();
    }

    /// <summary>
    /// Grants 10 map items. It stamps ad_map with server time, schedules a reminder for 2 hours
    /// later and restarts the map countdown at 01 : 59. The 10 are added to the map count read
    /// fresh from the item row, which is read again afterwards so that After_map and the shown
    /// count reflect what the server holds.
    /// </summary>
    public void Ad_Map_Reward()
    {
        Reward_check = true;

        NotificationManager.SendWithAppIcon(TimeSpan.FromHours(2), GameManager.gameManager.menu[38][GameManager.gameManager.nation].ToString(),      // 맵 광고 푸쉬 알림
            GameManager.gameManager.menu[180][GameManager.gameManager.nation].ToString(), new Color(0.6313f, 0.4549f, 0.2352f), NotificationIcon.Bell);

        Param log_param = new Param();
        log_param.Add("What_Ad", "map");

        current_Time = DateTime.Parse(Backend.Utils.GetServerTime().GetReturnValuetoJSON()["utcTime"].ToString()); // 서버 시간 가져오기

        Param param = new Param();
        param.Add("ad_map", current_Time.ToString());
        // The watch time is written from server time, not device time, keyed by the Ad row's
        // inDate from ad_table.
        Backend.GameInfo.Update("Ad", ad_table["rows"][0]["inDate"]["S"].ToString(), param);

        map_RectTransform.anchoredPosition = new Vector2(0, 0);
        map_Image.gameObject.SetActive(false);
        // (1, 59, 0) starts the label at 01 : 59, with the first tick a full 60 s away.
        StartCoroutine(Ad_Map_Timer(1, 59,0));

        mainServer.item_Json = Backend.GameInfo.GetPrivateContents("item").GetReturnValuetoJSON();

        Param update_param = new Param();

        // The base for the +10 is the freshly read count rather than a cached one; for example, 37
        // stored becomes 47.
        ObscuredInt item_Json_num = int.Parse(mainServer.item_Json["rows"][0]["map"]["N"].ToString());
        log_param.Add("Previous_map", item_Json_num);
        update_param.Add("map",item_Json_num + 10);

        Backend.GameInfo.Update("item", mainServer.inDate, update_param);

        mainServer.item_Json = Backend.GameInfo.GetPrivateContents("item").GetReturnValuetoJSON();
        log_param.Add("After_map", mainServer.item_Json["rows"][0]["map"]["N"].ToString());
        // The log is sent with an empty callback, so its outcome is not checked.
        Backend.GameInfo.InsertLog("Ad_Log", log_param, (callback) => { return; });

        // {0:n0} adds group separators; for example, 12345 shows as 12,345 under an English
        // culture.
        mainServer.map_amount.text = string.Format("{0:n0}", int.Parse(mainServer.item_Json["rows"][0]["map"]["N"].ToString()));
        mainServer.warningPopUp.SetActive(true);
        mainServer.waringText.text = GameManager.gameManager.menu[175][GameManager.gameManager.nation].ToString();
    }                      // 맵 아이템 보상 - 10개


    /// <summary>
    /// Follows the same flow as the map reward with a 2 hour cooldown. The coin gain is random, and
    /// the popup text is built from menu entries in the StringBuilder of mainServer_Potion.
    /// </summary>
    public void Ad_Coin_Reward()
    {
        Reward_check = true;

        NotificationManager.SendWithAppIcon(TimeSpan.FromHours(2), GameManager.gameManager.menu[185][GameManager.gameManager.nation].ToString(),      // 골드 광고 푸쉬 알림
            GameManager.gameManager.menu[181][GameManager.gameManager.nation].ToString(), new Color(0.9921f, 0.8666f, 0), NotificationIcon.Bell);

        Param log_param = new Param();
        log_param.Add("What_Ad", "coin");

        current_Time = DateTime.Parse(Backend.Utils.GetServerTime().GetReturnValuetoJSON()["utcTime"].ToString()); // 서버 시간 가져오기

        Param param = new Param();
        param.Add("ad_coin", current_Time.ToString());
        Backend.GameInfo.Update("Ad", ad_table["rows"][0]["inDate"]["S"].ToString(), param);

        coin_RectTransform.anchoredPosition = new Vector2(0, 0);
        coin_Image.gameObject.SetActive(false);
        StartCoroutine(Ad_Coin_Timer(1, 59, 0));

        mainServer.item_Json = Backend.GameInfo.GetPrivateContents("item").GetReturnValuetoJSON();

        // Integer Range excludes its upper bound, so the gain is 500 to 2000 inclusive.
        ObscuredInt reward_num = UnityEngine.Random.Range(500, 2001);

        Param update_param = new Param();

        // The update writes the old count plus the gain. Previous_Coin and random let the log be
        // checked against After_Coin, which is read back from the server.
        ObscuredInt item_Json_num = int.Parse(mainServer.item_Json["rows"][0]["coin"]["N"].ToString());
        update_param.Add("coin", item_Json_num + reward_num);
        Backend.GameInfo.Update("item", mainServer.inDate, update_param);

        log_param.Add("Previous_Coin",item_Json_num);
        log_param.Add("random",reward_num);

        mainServer.item_Json = Backend.GameInfo.GetPrivateContents("item").GetReturnValuetoJSON();
        log_param.Add("After_Coin", mainServer.item_Json["rows"][0]["coin"]["N"].ToString());
        Backend.GameInfo.InsertLog("Ad_Log", log_param, (callback) => { return; });

        mainServer.coin_amount.text = string.Format("{0:n0}", int.Parse(mainServer.item_Json["rows"][0]["coin"]["N"].ToString()));
        mainServer.warningPopUp.SetActive(true);

        // The builder is emptied before and after use because every popup here builds in the same
        // instance. Word order varies by nation; for "en" it reads <color=#E06000>Got {menu 55}
        // </color>1234{menu 163}.
        mainServer.mainServer_Potion.sb.Remove(0, mainServer.mainServer_Potion.sb.Length);
        mainServer.mainServer_Potion.sb.Append("<color=#E06000>");
        
        if (GameManager.gameManager.nation == "en")
        mainServer.mainServer_Potion.sb.Append("Got ");

        mainServer.mainServer_Potion.sb.Append(GameManager.gameManager.menu[55][GameManager.gameManager.nation].ToString());

        if (GameManager.gameManager.nation == "ko" || GameManager.gameManager.nation == "en")
            mainServer.mainServer_Potion.sb.Append(" ");

        mainServer.mainServer_Potion.sb.Append("</color>");

        if (GameManager.gameManager.nation == "zh_TW")
            mainServer.mainServer_Potion.sb.Append("獲得");

        mainServer.mainServer_Potion.sb.Append(reward_num);
        mainServer.mainServer_Potion.sb.Append(GameManager.gameManager.menu[163][GameManager.gameManager.nation].ToString());
        mainServer.waringText.text = mainServer.mainServer_Potion.sb.ToString();
        mainServer.mainServer_Potion.sb.Remove(0, mainServer.mainServer_Potion.sb.Length);
    }                     // 골드 아이템 보상 - 500 ~ 2000개


    /// <summary>
    /// Works like the coin reward but with a 3 hour cooldown and reminder; the countdown restarts
    /// at 02 : 59. For nations other than "en", the item name is bolded.
    /// </summary>
    public void Ad_Gem_Reward()
    {
        Reward_check = true;

        NotificationManager.SendWithAppIcon(TimeSpan.FromHours(3), GameManager.gameManager.menu[56][GameManager.gameManager.nation].ToString(),      // 젬 광고 푸쉬 알림
            GameManager.gameManager.menu[182][GameManager.gameManager.nation].ToString(), new Color(0.5686f, 0.2f, 0.9333f), NotificationIcon.Bell);

        Param log_param = new Param();
        log_param.Add("What_Ad", "gem");

        current_Time = DateTime.Parse(Backend.Utils.GetServerTime().GetReturnValuetoJSON()["utcTime"].ToString()); // 서버 시간 가져오기

        Param param = new Param();
        param.Add("ad_gem", current_Time.ToString());
        Backend.GameInfo.Update("Ad", ad_table["rows"][0]["inDate"]["S"].ToString(), param);

        gem_RectTransform.anchoredPosition = new Vector2(0, 0);
        gem_Image.gameObject.SetActive(false);
        StartCoroutine(Ad_Gem_Timer(2, 59 , 0));

        mainServer.item_Json = Backend.GameInfo.GetPrivateContents("item").GetReturnValuetoJSON();

        // Range(20, 36) yields 20 to 35 inclusive.
        ObscuredInt reward_num = UnityEngine.Random.Range(20, 36);

        Param update_param = new Param();

        ObscuredInt item_Json_num = int.Parse(mainServer.item_Json["rows"][0]["gem"]["N"].ToString());
        update_param.Add("gem", item_Json_num + reward_num);
        Backend.GameInfo.Update("item", mainServer.inDate, update_param);

        mainServer.item_Json = Backend.GameInfo.GetPrivateContents("item").GetReturnValuetoJSON();

        log_param.Add("Previous_Gem",item_Json_num);
        log_param.Add("random",reward_num);
        log_param.Add("After_Gem",mainServer.item_Json["rows"][0]["gem"]["N"].ToString());

        Backend.GameInfo.InsertLog("Ad_Log", log_param, (callback) => { return; });

        mainServer.gem_amount.text = string.Format("{0:n0}", int.Parse(mainServer.item_Json["rows"][0]["gem"]["N"].ToString()));
        mainServer.warningPopUp.SetActive(true);

        mainServer.mainServer_Potion.sb.Remove(0, mainServer.mainServer_Potion.sb.Length);

        if (GameManager.gameManager.nation == "en")
            mainServer.mainServer_Potion.sb.Append("Got ");

        mainServer.mainServer_Potion.sb.Append("<color=#AF17C3>");

        if (GameManager.gameManager.nation != "en")
            mainServer.mainServer_Potion.sb.Append("<b>");

        mainServer.mainServer_Potion.sb.Append(GameManager.gameManager.menu[56][GameManager.gameManager.nation].ToString());

        if (GameManager.gameManager.nation == "ko" || GameManager.gameManager.nation == "en")
            mainServer.mainServer_Potion.sb.Append(" ");

        if (GameManager.gameManager.nation != "en")
            mainServer.mainServer_Potion.sb.Append("</b>");

        mainServer.mainServer_Potion.sb.Append("</color>");

        if (GameManager.gameManager.nation == "zh_TW")
            mainServer.mainServer_Potion.sb.Append("<b>獲得</b>");

        mainServer.mainServer_Potion.sb.Append(reward_num);
        mainServer.mainServer_Potion.sb.Append(GameManager.gameManager.menu[163][GameManager.gameManager.nation].ToString());
        mainServer.waringText.text = mainServer.mainServer_Potion.sb.ToString();
        mainServer.mainServer_Potion.sb.Remove(0, mainServer.mainServer_Potion.sb.Length);
    }                       // 젬 아이템 보상 - 20 ~ 35개

    /// <summary>
    /// Grants one of five potions at random, with a 1 hour cooldown. No item count is read or
    /// written here. The grant goes through the matching mainServer potion method after the log is
    /// queued, and the countdown restarts last at 00 : 59.
    /// </summary>
    public void Ad_potion_Reward()
    {
        Reward_check = true;

        NotificationManager.SendWithAppIcon(TimeSpan.FromHours(1), GameManager.gameManager.menu[184][GameManager.gameManager.nation].ToString(),      // 포션 광고 푸쉬 알림
           GameManager.gameManager.menu[183][GameManager.gameManager.nation].ToString(), new Color(0, 0.6f, 1), NotificationIcon.Bell);
        
        current_Time = DateTime.Parse(Backend.Utils.GetServerTime().GetReturnValuetoJSON()["utcTime"].ToString()); // 서버 시간 가져오기

        Param param = new Param();
        param.Add("ad_potion", current_Time.ToString());
        Backend.GameInfo.Update("Ad", ad_table["rows"][0]["inDate"]["S"].ToString(), param);

        // Range(1, 6) picks 1 to 5. The same value selects the popup text (menu 39 to 43), the
        // logged "what" and the potion method, so these three must stay in step.
        ObscuredInt what = UnityEngine.Random.Range(1, 6);
        mainServer.warningPopUp.SetActive(true);
        // The cases differ only in the menu index. "en" gets "Got " and a trailing "!", while
        // other nations get a bold name followed by menu 132.
        switch (what)
        {
            case 1:
                mainServer.mainServer_Potion.sb.Remove(0, mainServer.mainServer_Potion.sb.Length);

                if (GameManager.gameManager.nation == "en")
                    mainServer.mainServer_Potion.sb.Append("Got ");
                else
                    mainServer.mainServer_Potion.sb.Append("<b>");

                mainServer.mainServer_Potion.sb.Append("<color=#E06000>");
                mainServer.mainServer_Potion.sb.Append(GameManager.gameManager.menu[39][GameManager.gameManager.nation].ToString());
                mainServer.mainServer_Potion.sb.Append("</color> ");

                if (GameManager.gameManager.nation != "en")
                {
                    mainServer.mainServer_Potion.sb.Append("</b>");
                    mainServer.mainServer_Potion.sb.Append(GameManager.gameManager.menu[132][GameManager.gameManager.nation].ToString());
                }
                else
                    mainServer.mainServer_Potion.sb.Append("!");


                mainServer.waringText.text = mainServer.mainServer_Potion.sb.ToString();
                mainServer.mainServer_Potion.sb.Remove(0, mainServer.mainServer_Potion.sb.Length);
                break;
            case 2:
                mainServer.mainServer_Potion.sb.Remove(0, mainServer.mainServer_Potion.sb.Length);
                if (GameManager.gameManager.nation == "en")
                    mainServer.mainServer_Potion.sb.Append("Got ");
                else
                    mainServer.mainServer_Potion.sb.Append("<b>");

                mainServer.mainServer_Potion.sb.Append("<color=#E06000>");
                mainServer.mainServer_Potion.sb.Append(GameManager.gameManager.menu[40][GameManager.gameManager.nation].ToString());
                mainServer.mainServer_Potion.sb.Append("</color> ");

                if (GameManager.gameManager.nation != "en")
                {
                    mainServer.mainServer_Potion.sb.Append("</b>");
                    mainServer.mainServer_Potion.sb.Append(GameManager.gameManager.menu[132][GameManager.gameManager.nation].ToString());
                }
                else
                    mainServer.mainServer_Potion.sb.Append("!");

                mainServer.waringText.text = mainServer.mainServer_Potion.sb.ToString();
                mainServer.mainServer_Potion.sb.Remove(0, mainServer.mainServer_Potion.sb.Length);
                break;
            case 3:
                mainServer.mainServer_Potion.sb.Remove(0, mainServer.mainServer_Potion.sb.Length);
                if (GameManager.gameManager.nation == "en")
                    mainServer.mainServer_Potion.sb.Append("Got ");
                else
                    mainServer.mainServer_Potion.sb.Append("<b>");

                mainServer.mainServer_Potion.sb.Append("<color=#E06000>");
                mainServer.mainServer_Potion.sb.Append(GameManager.gameManager.menu[41][GameManager.gameManager.nation].ToString());
                mainServer.mainServer_Potion.sb.Append("</color> ");

                if (GameManager.gameManager.nation != "en")
                {
                    mainServer.mainServer_Potion.sb.Append("</b>");
                    mainServer.mainServer_Potion.sb.Append(GameManager.gameManager.menu[132][GameManager.gameManager.nation].ToString());
                }
                else
                    mainServer.mainServer_Potion.sb.Append("!");

                mainServer.waringText.text = mainServer.mainServer_Potion.sb.ToString();
                mainServer.mainServer_Potion.sb.Remove(0, mainServer.mainServer_Potion.sb.Length);
                break;
            case 4:
                mainServer.mainServer_Potion.sb.Remove(0, mainServer.mainServer_Potion.sb.Length);
                if (GameManager.gameManager.nation == "en")
                    mainServer.mainServer_Potion.sb.Append("Got ");
                else
                    mainServer.mainServer_Potion.sb.Append("<b>");

                mainServer.mainServer_Potion.sb.Append("<color=#E06000>");
                mainServer.mainServer_Potion.sb.Append(GameManager.gameManager.menu[42][GameManager.gameManager.nation].ToString());
                mainServer.mainServer_Potion.sb.Append("</color> ");

                if (GameManager.gameManager.nation != "en")
                {
                    mainServer.mainServer_Potion.sb.Append("</b>");
                    mainServer.mainServer_Potion.sb.Append(GameManager.gameManager.menu[132][GameManager.gameManager.nation].ToString());
                }
                else
                    mainServer.mainServer_Potion.sb.Append("!");

                mainServer.waringText.text = mainServer.mainServer_Potion.sb.ToString();
                mainServer.mainServer_Potion.sb.Remove(0, mainServer.mainServer_Potion.sb.Length);
                break;
            case 5:
                mainServer.mainServer_Potion.sb.Remove(0, mainServer.mainServer_Potion.sb.Length);
                if (GameManager.gameManager.nation == "en")
                    mainServer.mainServer_Potion.sb.Append("Got ");
                else
                    mainServer.mainServer_Potion.sb.Append("<b>");

                mainServer.mainServer_Potion.sb.Append("<color=#E06000>");
                mainServer.mainServer_Potion.sb.Append(GameManager.gameManager.menu[43][GameManager.gameManager.nation].ToString()); // 전설의 포션
                mainServer.mainServer_Potion.sb.Append("</color> ");

                if (GameManager.gameManager.nation != "en")
                {
                    mainServer.mainServer_Potion.sb.Append("</b>");
                    mainServer.mainServer_Potion.sb.Append(GameManager.gameManager.menu[132][GameManager.gameManager.nation].ToString());
                }
                else
                    mainServer.mainServer_Potion.sb.Append("!");

                mainServer.waringText.text = mainServer.mainServer_Potion.sb.ToString();
                mainServer.mainServer_Potion.sb.Remove(0, mainServer.mainServer_Potion.sb.Length);
                break;
        }

        Param log_param = new Param();
        log_param.Add("What_Ad", "potion");
        log_param.Add("what", what);
        Backend.GameInfo.InsertLog("Ad_Log", log_param, (callback) => { return; });

        // Applies the drawn potion through mainServer; cases 1 to 5 cover every value Range(1, 6)
        // can return.
        switch (what)
        {
            case 1:
                mainServer.Ad_Blue_Potion();
                break;
            case 2:
                mainServer.Ad_Orage_Potion();
                break;
            case 3:
                mainServer.Ad_Red_Potion();
                break;
            case 4:
                mainServer.Ad_Purple_Potion();
                break;
            case 5:
                mainServer.Ad_Rainbow_Potion();
                break;
        }
        

        potion_RectTransform.anchoredPosition = new Vector2(0, 0);
        potion_Image.gameObject.SetActive(false);
        StartCoroutine(Ad_potion_Timer(0, 59, 0));
         
    }                 // 포션 아이템 보상 - 투명, 5종류

    /// <summary>
    /// Compares mainServer.current_time with the stored ad_map time. Fewer than 2 whole hours
    /// elapsed starts the countdown; otherwise the button shows "AD".
    /// </summary>
    public void Ad_Map_Check()
    {
        ad_time = DateTime.Parse(ad_table["rows"][0]["ad_map"]["S"].ToString());

        result = mainServer.current_time - ad_time;  // 현재 시간

        // Minutes are ignored in this test: 1 h 59 m gives 1 and still counts down, while 2 h 0 m
        // gives 2 and opens the ad. Days are folded in, so 1 d 0 h gives 24.
        if (result.Days * 24 + result.Hours < 2)
        {
            map_RectTransform.anchoredPosition = new Vector2(0, 0);
            map_Image.gameObject.SetActive(false);
            // The remaining time is passed as parts. For example, 0 h 15 m 20 s elapsed gives (1,
            // 44, 40), shown as 01 : 44 with the first minute tick after 40 s.
            StartCoroutine(Ad_Map_Timer(1 - result.Hours, 59 - result.Minutes, 60 - result.Seconds));
        }

        else
        {
            map_timer_text.text = "AD";
            // The "AD" state moves the button content 51 units right and shows the image. The
            // countdown state puts it back at 0 and hides the image.
            map_RectTransform.anchoredPosition = new Vector2(51, 0);
            map_Image.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Refetches server time and the row instead of using cached values, so the cooldown test uses
    /// what the server holds now. Before 2 whole hours have passed, nothing happens.
    /// </summary>
    public void Ad_Map_Click()
    {
        current_Time = DateTime.Parse(Backend.Utils.GetServerTime().GetReturnValuetoJSON()["utcTime"].ToString());
        ad_table = Backend.GameInfo.GetPrivateContents("Ad").GetReturnValuetoJSON();
        ad_time = DateTime.Parse(ad_table["rows"][0]["ad_map"]["S"].ToString());

        result = current_Time - ad_time;

        if (result.Days*24 + result.Hours >= 2)   // 광고 출력
        { 
            aD_Controller.Ad_Map_Reward_10();
        }                  // 광고 출력
    }

    /// <summary>
    /// Runs the same test as the map check, on ad_coin with a 2 hour cooldown.
    /// </summary>
    public void Ad_Coin_Check()
    {
        ad_time = DateTime.Parse(ad_table["rows"][0]["ad_coin"]["S"].ToString());

        result = mainServer.current_time - ad_time;  // 현재 시간

        if (result.Days*24 + result.Hours < 2)
        {
            coin_RectTransform.anchoredPosition = new Vector2(0, 0);
            coin_Image.gameObject.SetActive(false);
            StartCoroutine(Ad_Coin_Timer(1 - result.Hours, 59 - result.Minutes, 60 - result.Seconds));
        }

        else
        {
            coin_timer_text.text = "AD";
            coin_RectTransform.anchoredPosition = new Vector2(51, 0);
            coin_Image.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Opens a coin ad once 2 or more whole hours have passed since ad_coin, by a fresh server
    /// read.
    /// </summary>
    public void Ad_Coin_Click()
    {
        current_Time = DateTime.Parse(Backend.Utils.GetServerTime().GetReturnValuetoJSON()["utcTime"].ToString());
        ad_table = Backend.GameInfo.GetPrivateContents("Ad").GetReturnValuetoJSON();
        ad_time = DateTime.Parse(ad_table["rows"][0]["ad_coin"]["S"].ToString());

        result = current_Time - ad_time;

        if (result.Days*24 + result.Hours >= 2)   // 광고 출력
        { 
            aD_Controller.Ad_Coin_Reward_Random();
        }                  // 광고 출력
    }
    

    /// <summary>
    /// Runs the same test on ad_gem with a 3 hour cooldown, so the remaining hours start from 2.
    /// </summary>
    public void Ad_Gem_Check()
    {
        ad_time = DateTime.Parse(ad_table["rows"][0]["ad_gem"]["S"].ToString());

        result = mainServer.current_time - ad_time;  // 현재 시간

        if (result.Days*24 + result.Hours < 3)
        {
            gem_RectTransform.anchoredPosition = new Vector2(0, 0);
            gem_Image.gameObject.SetActive(false);
            // For example, 1 h 10 m 5 s elapsed gives (1, 49, 55), shown as 01 : 49.
            StartCoroutine(Ad_Gem_Timer(2 - result.Hours, 59 - result.Minutes, 60 - result.Seconds));
        }

        else
        {
            gem_timer_text.text = "AD";
            gem_RectTransform.anchoredPosition = new Vector2(51, 0);
            gem_Image.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Opens a gem ad once 3 or more whole hours have passed since ad_gem, by a fresh server read.
    /// </summary>
    public void Ad_Gem_Click()
    {
        current_Time = DateTime.Parse(Backend.Utils.GetServerTime().GetReturnValuetoJSON()["utcTime"].ToString());
        ad_table = Backend.GameInfo.GetPrivateContents("Ad").GetReturnValuetoJSON();
        ad_time = DateTime.Parse(ad_table["rows"][0]["ad_gem"]["S"].ToString());

        result = current_Time - ad_time;

        if (result.Days*24 + result.Hours >= 3)   // 광고 출력
        {
            aD_Controller.Ad_Gem_Reward_Random();
        }                  // 광고 출력
    }

    /// <summary>
    /// With a 1 hour cooldown, only zero whole hours elapsed counts down. For example, 0 h 59 m 20
    /// s gives (0, 0, 40), which the timer shows as 00 : 01 and ends after 40 s.
    /// </summary>
    public void Ad_potion_Check()
    {
        ad_time = DateTime.Parse(ad_table["rows"][0]["ad_potion"]["S"].ToString());

        result = mainServer.current_time - ad_time;  // 현재 시간

        if (result.Days*24 + result.Hours < 1)
        {
            potion_RectTransform.anchoredPosition = new Vector2(0, 0);
            potion_Image.gameObject.SetActive(false);
            StartCoroutine(Ad_potion_Timer(0 - result.Hours, 59 - result.Minutes, 60 - result.Seconds));
        }

        else
        {
            potion_timer_text.text = "AD";
            potion_RectTransform.anchoredPosition = new Vector2(51, 0);
            potion_Image.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Opens a potion ad once at least one whole hour has passed on the server clock.
    /// </summary>
    public void Ad_potion_Click()
    {
        current_Time = DateTime.Parse(Backend.Utils.GetServerTime().GetReturnValuetoJSON()["utcTime"].ToString());
        ad_table = Backend.GameInfo.GetPrivateContents("Ad").GetReturnValuetoJSON();
        ad_time = DateTime.Parse(ad_table["rows"][0]["ad_potion"]["S"].ToString());

        result = current_Time - ad_time;

        if (result.Days*24 + result.Hours >= 1)   // 광고 출력
        {
            aD_Controller.Ad_Potion_Reward_Random();
        }                  // 광고 출력
    }

    /// <summary>
    /// Counts down from hour : min on map_timer_text, ticking one minute each time 60 s of frame
    /// time has gathered. It runs while minutes remain and ad_check is clear. Only when it runs out
    /// does it set the "AD" state.
    /// </summary>
    IEnumerator Ad_Map_Timer(ObscuredInt hour,ObscuredInt min,ObscuredFloat second)
    {
        if (min == 60)
        {
            min--;
            hour++;
        }
        // timeCount starts at second - 60 when second is non-zero; for example, 40 gives -20, so
        // reaching -60 takes 40 s. With second at 0 it starts at 0, so the first tick takes a full
        // 60 s.
        ObscuredFloat timeCount = 0f;

        // At 0 h 0 m the minute is raised to 1, so the last partial minute shows as 00 : 01 and
        // ends on its tick.
        if (min == 0 && hour == 0)
        {
            min = min + 1;
            timeCount = timeCount + (second - 60);
        }
        else if (second != 0)
        {
            timeCount = timeCount + (second - 60);
        }
        map_timer_text.text = string.Format("{0:D2} : {1:D2}", hour,min);

        // Advances on each frame while minutes remain and no resume has raised ad_check; a
        // negative hour also keeps the loop going.
        while ((min > -1 && !ad_check) || hour < 0)
        {
            timeCount = timeCount - Time.deltaTime;

            if (timeCount <= -60)
            {
                // At 01 : 00 the hour rolls over to 00 : 59. At 00 : 01, or 0 m with no hours
                // left, min becomes -2, which ends the loop and skips the label update, so 00 : 00
                // is never shown.
                if (min <= 0 || (min == 1 && hour == 0))
                {
                    if (hour == 0)
                        min = -2;
                    else
                    {
                        hour--;
                        min = 59;
                    }
                }
                else
                    min--;

                // Adding 60 back instead of zeroing carries the overshoot of a long frame into the
                // next minute.
                timeCount = timeCount + 60;

                if (min != -2)
                    map_timer_text.text = string.Format("{0:D2} : {1:D2}", hour, min);
            }
            yield return null;
        }

        // If ad_check stopped the loop, the button is left as it is for the Check that Ad_co runs
        // next.
        if (!ad_check)
        {
            map_timer_text.text = "AD";
            map_RectTransform.anchoredPosition = new Vector2(51, 0);
            map_Image.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Runs the same countdown as Ad_Map_Timer, driving the coin label and button.
    /// </summary>
    IEnumerator Ad_Coin_Timer(ObscuredInt hour, ObscuredInt min, ObscuredFloat second)
    {
        if (min == 60)
        {
            min--;
            hour++;
        }
        ObscuredFloat timeCount = 0f;

        if (min == 0 && hour == 0)
        {
            min = min + 1;
            timeCount = timeCount + (second - 60);
        }
        else if (second != 0)
        {
            timeCount = timeCount + (second - 60);
        }
        coin_timer_text.text = string.Format("{0:D2} : {1:D2}", hour, min);

        while ((min > -1 && !ad_check) || hour < 0)
        {
            timeCount = timeCount - Time.deltaTime;

            if (timeCount <= -60)
            {
                if (min <= 0 || (min == 1 && hour == 0))
                {
                    if (hour == 0)
                        min = -2;
                    else
                    {
                        hour--;
                        min = 59;
                    }
                }
                else
                    min--;
                timeCount = timeCount + 60f;

                if (min != -2)
                    coin_timer_text.text = string.Format("{0:D2} : {1:D2}", hour, min);
            }
            yield return null;
        }
        if (!ad_check)
        {
            coin_timer_text.text = "AD";
            coin_RectTransform.anchoredPosition = new Vector2(51, 0);
            coin_Image.gameObject.SetActive(true);
        }
        
    }

    /// <summary>
    /// Runs the same countdown as Ad_Map_Timer, driving the gem label and button.
    /// </summary>
    IEnumerator Ad_Gem_Timer(ObscuredInt hour, ObscuredInt min, ObscuredFloat second)
    {
        if (min == 60)
        {
            min--;
            hour++;
        }
        ObscuredFloat timeCount = 0f;

        if (min == 0 && hour == 0)
        {
            min = min + 1;
            timeCount = timeCount + (second - 60);
        }
        else if (second != 0)
        {
            timeCount = timeCount + (second - 60);
        }
        gem_timer_text.text = string.Format("{0:D2} : {1:D2}", hour, min);

        while ((min > -1 && !ad_check) || hour < 0)
        {
            timeCount = timeCount - Time.deltaTime;

            if (timeCount <= -60)
            {
                if (min <= 0 || (min == 1 && hour == 0))
                {
                    if (hour == 0)
                        min = -2;
                    else
                    {
                        hour--;
                        min = 59;
                    }
                }
                else
                    min--;
                timeCount = timeCount + 60;

                if (min != -2)
                    gem_timer_text.text = string.Format("{0:D2} : {1:D2}", hour, min);
            }
            yield return null;
           
        }
        if (!ad_check)
        {
            gem_timer_text.text = "AD";
            gem_RectTransform.anchoredPosition = new Vector2(51, 0);
            gem_Image.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Runs the same countdown, driving the potion label and button. (0, 59, 0) from the potion
    /// reward shows 00 : 59 and ends after 59 ticks of 60 s.
    /// </summary>
    IEnumerator Ad_potion_Timer(ObscuredInt hour, ObscuredInt min, ObscuredFloat second)
    {
        if (min == 60)
        {
            min--;
            hour++;
        }
        ObscuredFloat timeCount = 0f;

        if (min == 0 && hour == 0)
        {
            min = min + 1;
            timeCount = timeCount + (second - 60f);
        }
        else if (second != 0)
        {
            timeCount = timeCount + (second - 60f);
        }
        potion_timer_text.text = string.Format("{0:D2} : {1:D2}", hour, min);

        while ((min > -1 && !ad_check) || hour < 0)
        {
            timeCount = timeCount - Time.deltaTime;

            if (timeCount <= -60)
            {
                if (min <= 0 || (min == 1 && hour == 0))
                {
                    if (hour == 0)
                        min = -2;
                    else
                    {
                        hour--;
                        min = 59;
                    }
                }
                else
                    min--;

                timeCount = timeCount + 60;

                if (min != -2)
                    potion_timer_text.text = string.Format("{0:D2} : {1:D2}", hour, min);
            }
            yield return null;
        }

        if (!ad_check)
        {
            potion_timer_text.text = "AD";
            potion_RectTransform.anchoredPosition = new Vector2(51, 0);
            potion_Image.gameObject.SetActive(true);
        }
    }
}
