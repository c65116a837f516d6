using System;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;
using LitJson;
using System.Collections;
using Corutin_Optimization;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using BackEnd;
using static BackEnd.Backend;
using System.Linq.Expressions;
using UnityEngine.Purchasing;

public class MainServer : MonoBehaviour
{
    public static MainServer mainServer_static;

    [HideInInspector]
    public MainServer_Potion mainServer_Potion;

    [HideInInspector]
    public MainServer_Chr mainServer_Chr;

    [HideInInspector]
    public Main_Server_Chr_Select main_Server_Chr_Select;

    [HideInInspector] //맵 갯수 Text
    public Text map_amount;

    [HideInInspector] //보석 갯수 Text
    public Text gem_amount;

    [HideInInspector] //코인 갯수 Text
    public Text coin_amount;

    [HideInInspector] // HP Text
    public Text hp_amount;

    [HideInInspector] //경고창 팝업판
    public GameObject warningPopUp;

    [HideInInspector] //구매 확정 의사 묻는 팝업판
    public GameObject CheckPurchasePopUp;

    //의사 확인 문구변경
    [HideInInspector]
    public Text CheckPurchasePopUp_Text;

    [HideInInspector]
    public Text waringText; //경고 문구 Text

    ObscuredFloat consumption;
    ObscuredInt increase;

    [HideInInspector]
    public ObscuredInt set_hp_x = 1;

    ObscuredInt layer_one;

    ObscuredString decrease_coin_or_gem;
    ObscuredString increase_what;
    ObscuredString what_potion_or_chr;

    ObscuredInt current_blue_potion;
    ObscuredInt current_orange_potion;
    ObscuredInt current_red_potion;
    ObscuredInt current_purple_potion;
    ObscuredInt current_rainbow_potion;

    [HideInInspector]
    public ObscuredString inDate;

    public JsonData item_Json;

    [HideInInspector]
    public ObscuredBool random_check;

    [HideInInspector] //랜덤 캐릭터 뽑을때 화이트 페이드 이미지
    public UnityEngine.UI.Image white_fade;

    //MainSound 스크립트 클래스
    [HideInInspector]
    public MainSound mainSound;

    // 닉네임 입력 Text
    [HideInInspector]
    public Text nickNameText;

    //현재 닉네임 표시 Text
    [HideInInspector]
    public Text checkNinkNamteText;

    //닉네임 생성 하는곳 팝업판
    [HideInInspector]
    public GameObject nickNameSetPopUp;

    [HideInInspector]
    public RankController rankController; //랭킹 컨트롤러 스크립트 

    [HideInInspector]
    public GameManager gameManager;// 게임매니저 스크립트

    public GameObject blakc_fade; //검은 화면 오브젝트

    public GameObject day_Reward; //맵 지급 이미지

    public GameObject day_Reward_Gem; //월 보석 지급 이미지

    public GameObject day_Reward_x; //X 버튼 이미지
    public Text day_Reward_Text; //어떤보상

    public GameObject shop_Month_Gem; //월보석 버튼 오브젝트
    public GameObject shop_Remove_Ad; //광고 제거 버튼 오브젝트
    public GameObject shop_Unlimited_Map; //맵 무제한 버튼 오브젝트

    public DateTime current_time;

    ObscuredBool Month_Gem_Check = false;



#if UNITY_ANDROID || UNITY_IOS
    public ObscuredBool review_check = true;

#else
public ObscuredBool review_check = false;
#endif


    void Awake()
    {
        mainServer_static = this;
    }



    void Start()
    {
        //아이템 정보를 불러와 텍스트를 갱신하고, 30일 동안 매일 지급하는 월보석 확인.

        item_Json = Backend.GameInfo.GetPrivateContents("item").GetReturnValuetoJSON();

        inDate = item_Json["rows"][0]["inDate"]["S"].ToString();

        Coin_Update(); //Text update

        Gem_Update();

        hp_amount.text = item_Json["rows"][0]["hp"]["N"].ToString();

        Map_Update();

        Check_Month_Gem();

    }



    void Check_day()
    { //하루 지났는지 확인하고 맵보상.

        var save_time = DateTime.Parse(item_Json["rows"][0]["save_time"]["S"].ToString());
        current_time = DateTime.Parse(Backend.Utils.GetServerTime().GetReturnValuetoJSON()["utcTime"].ToString());

        TimeSpan dif = current_time - save_time;

        ObscuredInt total_day_count = dif.Days;

        if ((int)total_day_count > 0 && mainServer_Chr.character["rows"][0]["stage"]["N"].ToString() != "1")
        {

            ObscuredInt how_map = int.Parse(item_Json["rows"][0]["map"]["N"].ToString());
            ObscuredInt get_addition_map = int.Parse(Backend.Notice.NoticeList().GetReturnValuetoJSON()["rows"][0]["content"]["S"].ToString());
            how_map += get_addition_map;

            Param param = new Param();
            param.Add("map", (int)how_map);
            param.Add("save_time", current_time.ToString());
            Backend.GameInfo.Update("item", inDate, param);

            item_Json = Backend.GameInfo.GetPrivateContents("item").GetReturnValuetoJSON();

            map_amount.text = string.Format("{0:n0}", int.Parse(item_Json["rows"][0]["map"]["N"].ToString()));

            Debug.Log("일일보상 맵: " + get_addition_map);

            StartCoroutine(Day_Map_Effect(get_addition_map));
        }

        else
        {
            Month_Gem_Effect();
        }
    }



    public void Day_Map_Check()
    { //Day_Map_Check 함수
        ObscuredBool Day_Map_Check_num = false; //필드를 생성했으면 true

        if (mainServer_Chr.character["rows"][0]["stage"]["N"].ToString() != "1")
        {
            for (int i = 0; i < item_Json["rows"].Count; i++)
            {
                //save_time이 서버에 있으면
                if (item_Json["rows"][i].Keys.Contains("save_time"))
                {
                    Check_day();
                }
                //없으면
                else
                {
                    if (!Day_Map_Check_num)
                    {
                        System.DateTime current_time = System.DateTime.Parse(Backend.Utils.GetServerTime().GetReturnValuetoJSON()["utcTime"].ToString());
                        DateTime time = current_time.AddDays(-1);

                        Param param = new Param();
                        param.Add("save_time", time.ToString());
                        Backend.GameInfo.Update("item", inDate, param);
                        item_Json = Backend.GameInfo.GetPrivateContents("item").GetReturnValuetoJSON();

                        Check_day();
                        Debug.Log("필드생성");
                        Day_Map_Check_num = true;
                    }
                }
            }
        }

    }

    IEnumerator Day_Map_Effect(ObscuredInt how_map)
    {  //하루 지나면 맵 지급 효과


        yield return YieldInstructionCache.WaitForSeconds(0.7f);

        blakc_fade.SetActive(true);

        day_Reward.SetActive(true); day_Reward_x.SetActive(true);
        day_Reward_Text.gameObject.SetActive(true);
        main_Server_Chr_Select.chr_Purchase_Particle.Play();
        mainSound.CoinSound();
        mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);
        mainServer_Potion.sb.Append(gameManager.menu[151][gameManager.nation].ToString());
        mainServer_Potion.sb.Append(how_map);
        mainServer_Potion.sb.Append(gameManager.menu[152][gameManager.nation].ToString());
        day_Reward_Text.text = mainServer_Potion.sb.ToString();
        mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);

    }

    public void Month_Gem_Effect()
    {  //Month_Gem_Effect 함수
        StartCoroutine(Month_Gem_Effect_Co());
    }

    IEnumerator Month_Gem_Effect_Co()
    { //월보석 지급 효과

        if (Month_Gem_Check == true)
        {
            yield return YieldInstructionCache.WaitForSeconds(0.7f);

            blakc_fade.SetActive(true);

            day_Reward_Gem.SetActive(true); day_Reward_x.SetActive(true);
            day_Reward_Text.gameObject.SetActive(true);
            main_Server_Chr_Select.chr_Purchase_Particle.Play();
            mainSound.CoinSound();

            mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);
            mainServer_Potion.sb.Append(gameManager.menu[153][gameManager.nation].ToString());
            mainServer_Potion.sb.Append(60);
            mainServer_Potion.sb.Append(gameManager.menu[152][gameManager.nation].ToString());
            day_Reward_Text.text = mainServer_Potion.sb.ToString();

            Month_Gem_Check = false; //월 보석 효과 멈추기 위해 false
        }

        else
        {
            yield return null;

            day_Reward_Gem.SetActive(false);
        }

    }

    // ----- 월보석 다이아 차감 X. 상점에서 결제하면 200보석 지급 후 30일 동안 매일 60보석 지급. -----
    public void Shop_Month_Gem(ObscuredBool num)
    {
        if (num == true)
        {

            for (int i = 0; i < item_Json["rows"].Count; i++)
            {
                if (!item_Json["rows"][i].Keys.Contains("Month_Gem"))
                {
                    Increase_Gem(200, num, false);

                    DateTime save_time = DateTime.Parse(Backend.Utils.GetServerTime().GetReturnValuetoJSON()["utcTime"].ToString());

                    Param param = new Param();

                    Dictionary<string, string> Month_Gem = new Dictionary<string, string> { { "month_save_time", save_time.ToString() }, { "month_current_time", save_time.ToString() } };
                    param.Add("Month_Gem", Month_Gem);

                    Backend.GameInfo.Update("item", inDate, param);

                    shop_Month_Gem.SetActive(false);

                    warningPopUp.SetActive(true);
                    waringText.text = GameManager.gameManager.menu[126][GameManager.gameManager.nation].ToString();
                    mainSound.CoinSound();

                    Param log = new Param();
                    log.Add("Month_Gem", true);
                    Backend.GameInfo.InsertLog("InAPP_Gem_Log", log);
                }
            }
        }

        else
        {
            Param log = new Param();
            log.Add("hack", true);
            Backend.GameInfo.InsertLog("InAPP_Gem_Log", log);
        }
    }
    // -----------------------------------------------------------------------------------


    // ----- 광고 제거 다이아 차감 X. 상점에서 결제하면 200보석과 광고 제거 지급. -----
    public void Shop_Remove_Ad(ObscuredBool num)
    {
        if (num == true)
        {
            Increase_Gem(200, num, false);

            for (int i = 0; i < item_Json["rows"].Count; i++)
            {

                if (!item_Json["rows"][i].Keys.Contains("Remove_Ad"))
                {
                    Param param = new Param();
                    param.Add("Remove_Ad", 1);

                    Backend.GameInfo.Update("item", inDate, param);

                    shop_Remove_Ad.SetActive(false);

                    warningPopUp.SetActive(true);
                    waringText.text = GameManager.gameManager.menu[126][GameManager.gameManager.nation].ToString();
                    mainSound.CoinSound();

                    Param log = new Param();
                    log.Add("Remove_Ad", true);
                    Backend.GameInfo.InsertLog("InAPP_Gem_Log", log);
                }
            }
        }

        else
        {
            Param log = new Param();
            log.Add("hack", true);
            Backend.GameInfo.InsertLog("InAPP_Gem_Log", log);
        }
    }
    // -------------------------------------------------------------------------

    // ----- 맵 무제한 다이아 차감 X. 상점에서 결제하면 300보석과 맵 무제한 지급. -----
    public void Shop_Unlimited_Map(ObscuredBool num)
    {
        if (num == true)
        {
            Increase_Gem(300, num, false);

            for (int i = 0; i < item_Json["rows"].Count; i++)
            {

                if (!item_Json["rows"][i].Keys.Contains("Unlimited_Map"))
                {
                    Param param = new Param();
                    param.Add("Unlimited_Map", 1);

                    Backend.GameInfo.Update("item", inDate, param);
                    item_Json = Backend.GameInfo.GetPrivateContents("item").GetReturnValuetoJSON();

                    shop_Unlimited_Map.SetActive(false);

                    warningPopUp.SetActive(true);
                    waringText.text = GameManager.gameManager.menu[126][GameManager.gameManager.nation].ToString();
                    mainSound.CoinSound();

                    Param log = new Param();
                    log.Add("Unlimited_Map", true);
                    Backend.GameInfo.InsertLog("InAPP_Gem_Log", log);
                }
            }
        }

        else
        {
            Param log = new Param();
            log.Add("hack", true);
            Backend.GameInfo.InsertLog("InAPP_Gem_Log", log);
        }
    }
    // -------------------------------------------------------------------------


    void Check_Month_Gem()
    { // 월보석을 30일 동안 매일 지급하기 위해 서버에 저장된 시간과 현재시간 비교

        for (int i = 0; i < item_Json["rows"].Count; i++)
        {
            //Month_Gem이 서버에 있으면
            if (item_Json["rows"][i].Keys.Contains("Month_Gem"))
            {
                DateTime save_time = DateTime.Parse(item_Json["rows"][0]["Month_Gem"][0]["month_save_time"]["S"].ToString());
                DateTime current_time = DateTime.Parse(item_Json["rows"][0]["Month_Gem"][0]["month_current_time"]["S"].ToString());

                DateTime now_time = DateTime.Parse(Backend.Utils.GetServerTime().GetReturnValuetoJSON()["utcTime"].ToString());

                TimeSpan dif_day = now_time - current_time;

                TimeSpan dif_month = now_time - save_time;

                //하루 지났으면 
                if (dif_day.Days > 0 && dif_month.Days < 31 && dif_month.Days != 0)
                {
                    Param param = new Param();
                    ObscuredInt now_gem = int.Parse(item_Json["rows"][0]["gem"]["N"].ToString());
                    param.Add("gem", now_gem + 60);

                    Backend.GameInfo.Update("item", inDate, param);

                    Param param_time = new Param();
                    Dictionary<string, string> Month_Gem = new Dictionary<string, string> { { "month_save_time", save_time.ToString() }, { "month_current_time", now_time.ToString() } };
                    param_time.Add("Month_Gem", Month_Gem);
                    Backend.GameInfo.Update("item", inDate, param_time);
                    item_Json = Backend.GameInfo.GetPrivateContents("item").GetReturnValuetoJSON();
                    Gem_Update();

                    Debug.Log("달보석지급");
                    Month_Gem_Check = true;


                    Param log = new Param();
                    log.Add("Previous_Gem", (int)now_gem);
                    log.Add("After_Gem", item_Json["rows"][0]["gem"]["N"].ToString());
                    Backend.GameInfo.InsertLog("Month_Gem_Log", log, callback => { });
                }
                else
                {
                    Debug.Log("하루 안지났거나, 30일 지남.");
                }
            }
            //없으면
            else
            {
                shop_Month_Gem.SetActive(true);
            }

            if (!item_Json["rows"][i].Keys.Contains("Remove_Ad"))
            {
                shop_Remove_Ad.SetActive(true);
            }

            if (!item_Json["rows"][i].Keys.Contains("Unlimited_Map"))
            {
                shop_Unlimited_Map.SetActive(true);
            }
        }
    }



    public void Increase_Gem(ObscuredInt how_increase, ObscuredBool inapp, ObscuredBool cupon)
    { //보석 증가 함수

        item_Json = Backend.GameInfo.GetPrivateContents("item").GetReturnValuetoJSON();

        ObscuredInt now_gem = int.Parse(item_Json["rows"][0]["gem"]["N"].ToString());
        Param param = new Param();
        param.Add("gem", (int)now_gem + how_increase);

        Backend.GameInfo.Update("item", inDate, param);

        item_Json = Backend.GameInfo.GetPrivateContents("item").GetReturnValuetoJSON();

        Gem_Update();// 다이아 텍스트

        if (inapp == true)
        {
            Param param_log = new Param();
            param_log.Add("Previous_Gem", (int)now_gem);
            param_log.Add("After_Gem", item_Json["rows"][0]["gem"]["N"].ToString());
            Backend.GameInfo.InsertLog("InAPP_Gem_Log", param_log);
        }

        else if (cupon == false)
        {
            Param log = new Param();
            log.Add("hack", true);
            Backend.GameInfo.InsertLog("InAPP_Gem_Log", log);
        }
    }

    public void Increase_Coin(ObscuredInt how_increase)
    { //코인 증가 함수

        item_Json = Backend.GameInfo.GetPrivateContents("item").GetReturnValuetoJSON();

        ObscuredInt now_coin = int.Parse(item_Json["rows"][0]["coin"]["N"].ToString());
        Param param = new Param();
        param.Add("coin", (int)now_coin + how_increase);

        Backend.GameInfo.Update("item", inDate, param);
    }

    IEnumerator Pause_BackGround_Sound()
    {
        mainSound.backGoundMusic.Pause();
        yield return YieldInstructionCache.WaitForSeconds(mainSound.randomSound.clip.length -2.2f);

        mainSound.MusicSound();
    }

    IEnumerator Random_Result()
    {

        StartCoroutine(Pause_BackGround_Sound()); //랜덤 캐릭터 사운드 출력하면서, 배경음 잠시 멈추기.

        //화이트 페이드 활성화
        white_fade.gameObject.SetActive(true);

        var startColor = white_fade.color;

        while (startColor.a < 1f)
        {
            startColor.a += 0.65f * Time.deltaTime;

            white_fade.color = startColor;
            yield return null;
        }

        main_Server_Chr_Select.chr_Shop_Coin.SetActive(false);
        main_Server_Chr_Select.chr_Shop_Gem.SetActive(false);

        main_Server_Chr_Select.sb2.Append("\n");     

        if(gameManager.nation=="en")
        {
            main_Server_Chr_Select.sb2.Append("<color=#ffffff>Got </color>");
        }

        switch (increase_what)
        {
            case "black_knight":
                main_Server_Chr_Select.Shop_Black_knight();
                main_Server_Chr_Select.sb2.Append(GameManager.gameManager.menu[17][GameManager.gameManager.nation].ToString());
                break;
            case "white_knight":
                main_Server_Chr_Select.Shop_White_knight();
                main_Server_Chr_Select.sb2.Append(GameManager.gameManager.menu[18][GameManager.gameManager.nation].ToString());
                break;
            case "king_knight":
                main_Server_Chr_Select.Shop_King_knight();
                main_Server_Chr_Select.sb2.Append(GameManager.gameManager.menu[19][GameManager.gameManager.nation].ToString());
                break;
            case "king_women_knigh":
                main_Server_Chr_Select.Shop_King_women_knigh();
                main_Server_Chr_Select.sb2.Append(GameManager.gameManager.menu[20][GameManager.gameManager.nation].ToString());
                break;
            case "king_Sentry":
                main_Server_Chr_Select.Shop_King_Sentry();
                main_Server_Chr_Select.sb2.Append(GameManager.gameManager.menu[21][GameManager.gameManager.nation].ToString());
                break;
            case "skeleton_king":
                main_Server_Chr_Select.Shop_Skeleton_king();
                main_Server_Chr_Select.sb2.Append(GameManager.gameManager.menu[22][GameManager.gameManager.nation].ToString());
                break;
            case "skeleton_knight":
                main_Server_Chr_Select.Shop_Skeleton_knight();
                main_Server_Chr_Select.sb2.Append(GameManager.gameManager.menu[23][GameManager.gameManager.nation].ToString());
                break;
            case "skeleton_Sentry":
                main_Server_Chr_Select.Shop_Skeleton_Sentry();
                main_Server_Chr_Select.sb2.Append(GameManager.gameManager.menu[24][GameManager.gameManager.nation].ToString());
                break;
            case "grand":
                main_Server_Chr_Select.Shop_Grand();
                main_Server_Chr_Select.sb2.Append(GameManager.gameManager.menu[25][GameManager.gameManager.nation].ToString());
                break;
            case "skeleton":
                main_Server_Chr_Select.Shop_Skeleton();
                main_Server_Chr_Select.sb2.Append(GameManager.gameManager.menu[26][GameManager.gameManager.nation].ToString());
                break;
            case "merry":
                main_Server_Chr_Select.Shop_Merry();
                main_Server_Chr_Select.sb2.Append(GameManager.gameManager.menu[27][GameManager.gameManager.nation].ToString());
                break;
            case "duver":
                main_Server_Chr_Select.Shop_Duver();
                main_Server_Chr_Select.sb2.Append(GameManager.gameManager.menu[28][GameManager.gameManager.nation].ToString());
                break;
            case "durabel":
                main_Server_Chr_Select.Shop_Durabel();
                main_Server_Chr_Select.sb2.Append(GameManager.gameManager.menu[29][GameManager.gameManager.nation].ToString());
                break;
            case "king":
                main_Server_Chr_Select.Shop_King();
                main_Server_Chr_Select.sb2.Append(GameManager.gameManager.menu[30][GameManager.gameManager.nation].ToString());
                break;
            case "queen":
                main_Server_Chr_Select.Shop_Queen();
                main_Server_Chr_Select.sb2.Append(GameManager.gameManager.menu[31][GameManager.gameManager.nation].ToString());
                break;
            case "princess":
                main_Server_Chr_Select.Shop_Princess();
                main_Server_Chr_Select.sb2.Append(GameManager.gameManager.menu[32][GameManager.gameManager.nation].ToString());
                break;
        }

      
            main_Server_Chr_Select.descriptionText.gameObject.SetActive(true);
          
        

        main_Server_Chr_Select.descriptionText.fontSize = 62;
        if (gameManager.nation == "en") // 영어일땐 볼드 주지 않기.
        {
            main_Server_Chr_Select.descriptionText.fontStyle = FontStyle.Normal;
        }
        else
        {
            main_Server_Chr_Select.descriptionText.fontStyle = FontStyle.Bold;

            if (gameManager.nation == "ko")
            {
                main_Server_Chr_Select.sb2.Append("<color=#ffffff><b>이</b>(<b>가</b>) <b>나왔습니다</b></color>");
            }

            else
            {
                main_Server_Chr_Select.sb2.Append("<color=#ffffff><b>獲得</b></color>");
            }
        }

        main_Server_Chr_Select.sb2.Append("<color=#ffffff>!!</color>");
        main_Server_Chr_Select.descriptionText.text = main_Server_Chr_Select.sb2.ToString();

        main_Server_Chr_Select.sb2.Remove(0, main_Server_Chr_Select.sb2.Length);


        yield return YieldInstructionCache.WaitForSeconds(0.7f);

        while (startColor.a > 0f)
        {
            startColor.a -= 6f * Time.deltaTime;

            white_fade.color = startColor;
            yield return null;
        }

        random_check = false;
        white_fade.gameObject.SetActive(false);
    }

    public void Confirm_Purchase_Intention()
    { // 구매확정할껀지 물어보는 함수

        CheckPurchasePopUp.SetActive(true);
        //의사 확인 문구변경 (잔액이 부족합니다) -> 구매확정하시겠습니까? 
        CheckPurchasePopUp_Text.text = GameManager.gameManager.menu[104][GameManager.gameManager.nation].ToString();
    }

    public void Nick()
    { // Setting 메뉴에 올라와있는 닉네임 텍스트 함수

        //현재 닉네임은 <b>'text'</b> 입니다.
        mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);
        mainServer_Potion.sb.Append(GameManager.gameManager.menu[133][GameManager.gameManager.nation].ToString());
        mainServer_Potion.sb.Append(nickNameText.text);
        mainServer_Potion.sb.Append(GameManager.gameManager.menu[108][GameManager.gameManager.nation].ToString());
        checkNinkNamteText.text = mainServer_Potion.sb.ToString();
        if(gameManager.nation=="en")
        {
            checkNinkNamteText.fontStyle = FontStyle.Normal;
        }
        mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);
    }

    public void NickNameSet()
    { // 닉네임 설정함수 
        nickNameSetPopUp.SetActive(true);

        ObscuredString check_Nick_Name = Regex.Replace(nickNameText.text, @"[^a-zA-Z0-9가-힣]{1,10}", string.Empty, RegexOptions.Singleline);

        warningPopUp.SetActive(true);

        if (gameManager.nation == "en")
        {
            waringText.fontStyle = FontStyle.Normal;
        }
        else
        {
            waringText.fontStyle = FontStyle.Bold;
        }

        // 일치하지 않거나, nickNameText가 비어있으면
        if (!nickNameText.text.Equals(check_Nick_Name) || nickNameText.text == string.Empty)
        {
            nickNameText.text.Remove(0, nickNameText.text.Length);
            nickNameText.text = string.Empty;

            waringText.text = GameManager.gameManager.menu[109][GameManager.gameManager.nation].ToString();// "올바른 문자열이 아닙니다.";
        }
        else
        {
            BackendReturnObject create_Nickname_Result = Backend.BMember.CreateNickname(false, nickNameText.text);

            if (create_Nickname_Result.GetStatusCode() == "409")
            {
                warningPopUp.SetActive(true);
                waringText.text = GameManager.gameManager.menu[112][GameManager.gameManager.nation].ToString(); // "이미 사용중인 닉네임입니다.";
            }
            else
            {
                Purchase();
                nickNameSetPopUp.SetActive(false); //닉네임 설정 지우기
                main_Server_Chr_Select.nickname.text = nickNameText.text;

                if (main_Server_Chr_Select.IsHangul(main_Server_Chr_Select.nickname.text))
                {
                    main_Server_Chr_Select.nickname.fontStyle = FontStyle.Bold;
                }
                else
                {
                    main_Server_Chr_Select.nickname.fontStyle = FontStyle.Normal;
                }
            }
        }
    }

    public void YesPurchase()
    {  //가격을 낼껀지에 대한 bool 변수
        warningPopUp.SetActive(false);

        if (increase_what != "nickname_change")
        {
            Purchase();
        }

        else
        {

            item_Json = Backend.GameInfo.GetPrivateContents("item").GetReturnValuetoJSON();

            ObscuredFloat decrease_money = float.Parse(item_Json["rows"][0][decrease_coin_or_gem]["N"].ToString());

            if (decrease_money >= consumption)
            {
                nickNameSetPopUp.SetActive(true);
            }

            else
            {
                warningPopUp.SetActive(true);
                mainSound.ButtonSound();

                if (decrease_coin_or_gem == "coin")
                {
                    waringText.text = waringText.text = GameManager.gameManager.menu[128][GameManager.gameManager.nation].ToString(); //"코인이 부족합니다.";
                }
                else
                {
                    waringText.text = waringText.text = GameManager.gameManager.menu[129][GameManager.gameManager.nation].ToString(); //"다이아가 부족합니다.";
                }
            }
        }
    }

    public void Shop_NickName_Change_off()
    { //닉네임 변경 서비스 중단 - 상점 오브젝트 비활성화, 업적연동 impossible for nick reset 

        decrease_coin_or_gem = "gem";
        CheckPurchasePopUp_Text.text = GameManager.gameManager.menu[103][GameManager.gameManager.nation].ToString();//"보석 500개를 사용해, 닉네임을 변경할까요?";
        increase_what = "nickname_change";
        layer_one = 3;
        consumption = 500;
        increase = 0;
    }
    public void Shop_Initialization_Probability()
    { //확률 초기화
        decrease_coin_or_gem = "gem";
        CheckPurchasePopUp_Text.text = GameManager.gameManager.menu[127][GameManager.gameManager.nation].ToString();//"보석 400개를 사용해, 스테이지 도전 횟수와 성공 횟수를 초기화할까요?";
        increase_what = "initialization_probability";
        layer_one = 3;
        consumption = 400;
        increase = 0;
    }
    public void Shop_Map_1()
    { //맵 1개 코인으로 구입시

        decrease_coin_or_gem = "coin";
        increase_what = "map";
        layer_one = 1;
        consumption = 300;
        increase = 1;
    }

    public void Shop_Map_10()
    { //맵 10개 코인으로 구입시

        decrease_coin_or_gem = "coin";
        increase_what = "map";
        layer_one = 1;
        consumption = 2800;
        increase = 10;
    }

    public void InApp_Gem_100(ObscuredBool num)
    { //보석 100개 인앱으로 구입시 

        if (num == true)
        {
            Increase_Gem(100, num, false);

            warningPopUp.SetActive(true);
            waringText.text = GameManager.gameManager.menu[126][GameManager.gameManager.nation].ToString();  //"구매에 감사합니다";
            mainSound.CoinSound();

        }

        else
        {
            Param log = new Param();
            log.Add("hack", true);
            Backend.GameInfo.InsertLog("InAPP_Gem_Log", log);
        }
    }

    public void InApp_Gem_312(ObscuredBool num)
    { //보석 312개 인앱으로 구입시 

        if (num == true)
        {
            Increase_Gem(312, num, false);

            warningPopUp.SetActive(true);
            waringText.text = GameManager.gameManager.menu[126][GameManager.gameManager.nation].ToString();  //"구매에 감사합니다";
            mainSound.CoinSound();

        }

        else
        {
            Param log = new Param();
            log.Add("hack", true);
            Backend.GameInfo.InsertLog("InAPP_Gem_Log", log);
        }
    }

    public void InApp_Gem_525(ObscuredBool num)
    { //보석 525개 인앱으로 구입시 

        if (num == true)
        {
            Increase_Gem(525, num, false);

            warningPopUp.SetActive(true);
            waringText.text = GameManager.gameManager.menu[126][GameManager.gameManager.nation].ToString();  //"구매에 감사합니다";
            mainSound.CoinSound();

        }

        else
        {
            Param log = new Param();
            log.Add("hack", true);
            Backend.GameInfo.InsertLog("InAPP_Gem_Log", log);
        }
    }

    public void InApp_Gem_1060(ObscuredBool num)
    { //보석 1060개 인앱으로 구입시 

        if (num == true)
        {
            Increase_Gem(1060, num, false);

            warningPopUp.SetActive(true);
            waringText.text = GameManager.gameManager.menu[126][GameManager.gameManager.nation].ToString();  //"구매에 감사합니다";

            mainSound.CoinSound();
        }

        else
        {
            Param log = new Param();
            log.Add("hack", true);
            Backend.GameInfo.InsertLog("InAPP_Gem_Log", log);
        }
    }

    public void InApp_Gem_3210(ObscuredBool num)
    { //보석 3210개 인앱으로 구입시 

        if (num == true)
        {
            Increase_Gem(3210, num, false);

            warningPopUp.SetActive(true);
            waringText.text = GameManager.gameManager.menu[126][GameManager.gameManager.nation].ToString();  //"구매에 감사합니다";

            mainSound.CoinSound();
        }

        else
        {
            Param log = new Param();
            log.Add("hack", true);
            Backend.GameInfo.InsertLog("InAPP_Gem_Log", log);
        }
    }

    public void InApp_Gem_5500(ObscuredBool num)
    { //보석 5500개 인앱으로 구입시 

        if (num == true)
        {
            Increase_Gem(5500, num, false);

            warningPopUp.SetActive(true);
            waringText.text = GameManager.gameManager.menu[126][GameManager.gameManager.nation].ToString();  //"구매에 감사합니다";

            mainSound.CoinSound();
        }

        else
        {
            Param log = new Param();
            log.Add("hack", true);
            Backend.GameInfo.InsertLog("InAPP_Gem_Log", log);
        }
    }



    public void Shop_Coin_3000()
    { //코인 3000개 보석으로 구입시
        decrease_coin_or_gem = "gem";
        increase_what = "coin";
        layer_one = 1;
        consumption = 100;
        increase = 3000;
    }

    public void Shop_Coin_9000_90()
    { //9000개 +90 - 코인 9090개 보석으로 구입시
        decrease_coin_or_gem = "gem";
        increase_what = "coin";
        layer_one = 1;
        consumption = 300;
        increase = 9090;
    }
    public void Shop_Coin_15000_300()
    { //15000개 +300 - 코인 15300개 보석으로 구입시
        decrease_coin_or_gem = "gem";
        increase_what = "coin";
        layer_one = 1;
        consumption = 500;
        increase = 15300;
    }

    public void Shop_Coin_30000_900()
    { //30000개 +900 보석으로 구입시
        decrease_coin_or_gem = "gem";
        increase_what = "coin";
        layer_one = 1;
        consumption = 1000;
        increase = 30900;
    }

    public void Shop_Coin_90000_3600()
    { //90000개 +3600 보석으로 구입시
        decrease_coin_or_gem = "gem";
        increase_what = "coin";
        layer_one = 1;
        consumption = 3000;
        increase = 93600;
    }

    public void Shop_Coin_150000_7500()
    { //150000개 + 7500보석으로 구입시
        decrease_coin_or_gem = "gem";
        increase_what = "coin";
        layer_one = 1;
        consumption = 5000;
        increase = 157500;
    }
    public void Shop_Blue_Potion()
    { //포션 파란색 + 1  물약획득
        decrease_coin_or_gem = "coin";
        increase_what = "blue_potion";
        layer_one = 2;
        consumption = 200;
        what_potion_or_chr = "potion";
    }
    public void Shop_Orage_Potion()
    { // 주황색 + 1  물약획득
        decrease_coin_or_gem = "coin";
        increase_what = "orange_potion";
        layer_one = 2;
        consumption = 450;
        what_potion_or_chr = "potion";
    }

    public void Shop_Red_Potion()
    { //빨간색 + 1  물약획득
        decrease_coin_or_gem = "coin";
        increase_what = "red_potion";
        layer_one = 2;
        consumption = 750;
        what_potion_or_chr = "potion";
    }
    public void Shop_Purple_Potion()
    { //보라색 + 1  물약획득
        decrease_coin_or_gem = "coin";
        increase_what = "purple_potion";
        layer_one = 2;
        consumption = 900;
        what_potion_or_chr = "potion";
    }
    public void Shop_Rainbow_Potion()
    { //무지개색 + 1  물약획득
        decrease_coin_or_gem = "coin";
        increase_what = "rainbow_potion";
        layer_one = 2;
        consumption = 1500;
        what_potion_or_chr = "potion";
    }

    public void Ad_Blue_Potion()
    { //포션 파란색 + 1 (인앱) 광고보고 물약 획득
        decrease_coin_or_gem = "coin";
        increase_what = "blue_potion";
        layer_one = 2;
        consumption = 0;
        what_potion_or_chr = "potion";
        Purchase();
    }

    public void Ad_Orage_Potion()
    { //포션 주황색 + 1 (인앱) 광고보고 물약 획득
        decrease_coin_or_gem = "coin";
        increase_what = "orange_potion";
        layer_one = 2;
        consumption = 0;
        what_potion_or_chr = "potion";
        Purchase();
    }

    public void Ad_Red_Potion()
    { //포션 빨간색 + 1 (인앱) 광고보고 물약 획득
        decrease_coin_or_gem = "coin";
        increase_what = "red_potion";
        layer_one = 2;
        consumption = 0;
        what_potion_or_chr = "potion";
        Purchase();
    }

    public void Ad_Purple_Potion()
    { //포션 보라색 + 1 (인앱) 광고보고 물약 획득
        decrease_coin_or_gem = "coin";
        increase_what = "purple_potion";
        layer_one = 2;
        consumption = 0;
        what_potion_or_chr = "potion";
        Purchase();
    }

    public void Ad_Rainbow_Potion()
    { //포션 무지개색 + 1 (인앱) 광고보고 물약 획득
        decrease_coin_or_gem = "coin";
        increase_what = "rainbow_potion";
        layer_one = 2;
        consumption = 0;
        what_potion_or_chr = "potion";
        Purchase();
    }
    public void Shop_Chr_Random_nomal_Coin()
    { // 코인으로 (노말 캐릭터)랜덤뽑기
        decrease_coin_or_gem = "coin";
        layer_one = 2;
        what_potion_or_chr = "chr";
        random_check = true;
        ObscuredInt ran = UnityEngine.Random.Range(0, 13);
        consumption = 5400;
        switch (ran)
        {
            case 0:
                increase_what = "black_knight";
                break;

            case 1:
                increase_what = "white_knight";
                break;

            case 2:
                increase_what = "king_knight";
                break;

            case 3:
                increase_what = "king_women_knigh";
                break;

            case 4:
                increase_what = "king_Sentry";
                break;

            case 5:
                increase_what = "skeleton_king";
                break;

            case 6:
                increase_what = "skeleton_knight";
                break;

            case 7:
                increase_what = "skeleton_Sentry";
                break;

            case 8:
                increase_what = "grand";
                break;

            case 9:
                increase_what = "skeleton";
                break;

            case 10:
                increase_what = "merry";
                break;

            case 11:
                increase_what = "duver";
                break;

            case 12:
                increase_what = "durabel";
                break;
        }
    }

    void Shop_Chr_Random()
    { // 보석으로 랜덤뽑기 노말,레어
        decrease_coin_or_gem = "gem";
        layer_one = 2;
        what_potion_or_chr = "chr";
        random_check = true;

        ObscuredInt ran;

        //상인의 선물을 구매하려고 했다면
        if (main_Server_Chr_Select.card_index == -3)
        {
            ran = UnityEngine.Random.Range(0, 16);
            consumption = 270;
        }
        //나머지
        else
        {
            ran = UnityEngine.Random.Range(0, 13);
            consumption = 180;
        }

       
        switch (ran)
        {
            case 0:
                increase_what = "black_knight";
                break;

            case 1:
                increase_what = "white_knight";
                break;

            case 2:
                increase_what = "king_knight";
                break;

            case 3:
                increase_what = "king_women_knigh";
                break;

            case 4:
                increase_what = "king_Sentry";
                break;

            case 5:
                increase_what = "skeleton_king";
                break;

            case 6:
                increase_what = "skeleton_knight";
                break;

            case 7:
                increase_what = "skeleton_Sentry";
                break;

            case 8:
                increase_what = "grand";
                break;

            case 9:
                increase_what = "skeleton";
                break;

            case 10:
                increase_what = "merry";
                break;

            case 11:
                increase_what = "duver";
                break;

            case 12:
                increase_what = "durabel";
                break;

            case 13:
                increase_what = "king";
                break;

            case 14:
                increase_what = "queen";
                break;

            case 15:
                increase_what = "princess";
                break;
        }
    }

    void Shop_Chr_Set1_Gem()
    { // 세트1 캐릭터(흑기사,백기사,왕자,왕녀궁수, 감시자) 한번에 구매시
        decrease_coin_or_gem = "gem";
        increase_what = "set1";
        layer_one = 2;
        consumption = 880;
        what_potion_or_chr = "chr";
    }

    void Shop_Chr_Set2_Gem()
    { // 세트2 캐릭터(해골기사단장,해골기사,해골궁수,소검사,해골해적,감시자) 한번에 구매시
        decrease_coin_or_gem = "gem";
        increase_what = "set2";
        layer_one = 2;
        consumption = 720;
        what_potion_or_chr = "chr";
    }

    void Shop_Chr_Black_Knight_Coin()
    { // 코인으로 흑기사 구매
        decrease_coin_or_gem = "coin";
        increase_what = "black_knight";
        layer_one = 2;
        consumption = 9000;
        what_potion_or_chr = "chr";
    }

    void Shop_Chr_Black_Knight_Gem()
    { // 보석으로 흑기사 구매
        decrease_coin_or_gem = "gem";
        increase_what = "black_knight";
        layer_one = 2;
        consumption = 300;
        what_potion_or_chr = "chr";
    }

    void Shop_Chr_White_knight_Coin()
    { // 코인으로 백기사 구매
        decrease_coin_or_gem = "coin";
        increase_what = "white_knight";
        layer_one = 2;
        consumption = 9000;
        what_potion_or_chr = "chr";
    }

    void Shop_Chr_White_knight_Gem()
    { // 보석으로 백기사 구매
        decrease_coin_or_gem = "gem";
        increase_what = "white_knight";
        layer_one = 2;
        consumption = 300;
        what_potion_or_chr = "chr";
    }

    void Shop_Chr_King_Knight_Coin()
    { // 코인으로 왕의 기사 구매
        decrease_coin_or_gem = "coin";
        increase_what = "king_knight";
        layer_one = 2;
        consumption = 6000;
        what_potion_or_chr = "chr";
    }

    void Shop_Chr_King_Knigh_Gem()
    { // 보석으로 왕의 기사 구매
        decrease_coin_or_gem = "gem";
        increase_what = "king_knight";
        layer_one = 2;
        consumption = 200;
        what_potion_or_chr = "chr";
    }

    void Shop_Chr_King_Women_Knigh_Coin()
    { // 코인으로 왕의 여자 기사 구매
        decrease_coin_or_gem = "coin";
        increase_what = "king_women_knigh";
        layer_one = 2;
        consumption = 6000;
        what_potion_or_chr = "chr";
    }

    void Shop_Chr_King_Women_Knigh_Gem()
    { // 보석으로 왕의 여자 기사 구매
        decrease_coin_or_gem = "gem";
        increase_what = "king_women_knigh";
        layer_one = 2;
        consumption = 200;
        what_potion_or_chr = "chr";
    }

    void Shop_Chr_King_Sentry_Coin()
    { // 코인으로 왕의 감시자 구매
        decrease_coin_or_gem = "coin";
        increase_what = "king_Sentry";
        layer_one = 2;
        consumption = 3000;
        what_potion_or_chr = "chr";
    }

    void Shop_Chr_King_Sentry_Gem()
    { // 보석으로 왕의 감시자 구매
        decrease_coin_or_gem = "gem";
        increase_what = "king_Sentry";
        layer_one = 2;
        consumption = 100;
        what_potion_or_chr = "chr";
    }

    void Shop_Chr_Skeleton_King_Coin()
    { // 코인으로 해골 기사 단장 구매
        decrease_coin_or_gem = "coin";
        increase_what = "skeleton_king";
        layer_one = 2;
        consumption = 9000;
        what_potion_or_chr = "chr";
    }

    void Shop_Chr_Skeleton_King_Gem()
    { // 보석으로 해골 기사 단장 구매
        decrease_coin_or_gem = "gem";
        increase_what = "skeleton_king";
        layer_one = 2;
        consumption = 300;
        what_potion_or_chr = "chr";
    }

    void Shop_Chr_Skeleton_Knight_Coin()
    { // 코인으로 해골 기사 구매
        decrease_coin_or_gem = "coin";
        increase_what = "skeleton_knight";
        layer_one = 2;
        consumption = 6000;
        what_potion_or_chr = "chr";
    }

    void Shop_Chr_Skeleton_Knight_Gem()
    { // 보석으로 해골 기사 구매
        decrease_coin_or_gem = "gem";
        increase_what = "skeleton_knight";
        layer_one = 2;
        consumption = 200;
        what_potion_or_chr = "chr";
    }

    void Shop_Chr_Skeleton_Sentry_Coin()
    { // 코인으로 해골 궁수 구매
        decrease_coin_or_gem = "coin";
        increase_what = "skeleton_Sentry";
        layer_one = 2;
        consumption = 6000;
        what_potion_or_chr = "chr";
    }

    void Shop_Chr_Skeleton_Sentry_Gem()
    { // 보석으로 해골 궁수 구매
        decrease_coin_or_gem = "gem";
        increase_what = "skeleton_Sentry";
        layer_one = 2;
        consumption = 200;
        what_potion_or_chr = "chr";
    }

    //------------------------ 업적 캐릭터 받기 -------------------------------

    public void Quest_Chr_Grand_Coin()
    { // 튜토리얼 깨고 탄 캐릭터중 하나로 받기 (코인)
        decrease_coin_or_gem = "coin";
        increase_what = "grand";
        layer_one = 2;
        consumption = 0;
        what_potion_or_chr = "chr";
        Purchase();
    }

    void Shop_Chr_Grand_Coin()
    { // 코인으로 Grand 구매
        decrease_coin_or_gem = "coin";
        increase_what = "grand";
        layer_one = 2;
        consumption = 3000;
        what_potion_or_chr = "chr";
    }

    void Shop_Chr_Grand_Gem()
    { // 보석으로 Grand 구매
        decrease_coin_or_gem = "gem";
        increase_what = "grand";
        layer_one = 2;
        consumption = 100;
        what_potion_or_chr = "chr";
    }

    void Shop_Chr_Skeleton_Coin()
    { // 코인으로 해골 구매
        decrease_coin_or_gem = "coin";
        increase_what = "skeleton";
        layer_one = 2;
        consumption = 3000;
        what_potion_or_chr = "chr";
    }

    void Shop_Chr_Skeleton_Gem()
    { // 보석으로 해골 구매
        decrease_coin_or_gem = "gem";
        increase_what = "skeleton";
        layer_one = 2;
        consumption = 100;
        what_potion_or_chr = "chr";
    }

    void Shop_Chr_Merry_Coin()
    { // 코인으로 혁명가 메리 구매
        decrease_coin_or_gem = "coin";
        increase_what = "merry";
        layer_one = 2;
        consumption = 3000;
        what_potion_or_chr = "chr";
    }

    void Shop_Chr_Merry_Gem()
    { // 보석으로 혁명가 메리 구매
        decrease_coin_or_gem = "gem";
        increase_what = "merry";
        layer_one = 2;
        consumption = 100;
        what_potion_or_chr = "chr";
    }

    void Shop_Chr_Duver_Coin()
    { // 코인으로 혁명가 듀버 구매
        decrease_coin_or_gem = "coin";
        increase_what = "duver";
        layer_one = 2;
        consumption = 3000;
        what_potion_or_chr = "chr";
    }

    public void Quest_Chr_Duver_Coin()
    { //업적 보상으로 혁명가 듀버 받기
        decrease_coin_or_gem = "coin";
        increase_what = "duver";
        layer_one = 2;
        consumption = 0;
        what_potion_or_chr = "chr";
        Purchase();
    }

    void Shop_Chr_Duver_Gem()
    { // 보석으로 혁명가 듀버 구매
        decrease_coin_or_gem = "gem";
        increase_what = "duver";
        layer_one = 2;
        consumption = 100;
        what_potion_or_chr = "chr";
    }

    void Shop_Chr_Durabel_Coin()
    { // 코인으로 혁명가 듀라벨 구매
        decrease_coin_or_gem = "coin";
        increase_what = "durabel";
        layer_one = 2;
        consumption = 3000;
        what_potion_or_chr = "chr";
    }

    public void Quest_Chr_Durabel_Coin()
    { // 업적 보상으로 혁명가 듀라벨 받기
        decrease_coin_or_gem = "coin";
        increase_what = "durabel";
        layer_one = 2;
        consumption = 0;
        what_potion_or_chr = "chr";
        Purchase();
    }

    void Shop_Chr_Durabel_Gem()
    { // 보석으로 혁명가 듀라벨 구매
        decrease_coin_or_gem = "gem";
        increase_what = "durabel";
        layer_one = 2;
        consumption = 100;
        what_potion_or_chr = "chr";
    }

    public void Shop_Chr_Coin()
    { // 캐릭터를 코인으로 구매할 때 타입 전환 함수
        CheckPurchasePopUp_Text.text = GameManager.gameManager.menu[104][GameManager.gameManager.nation].ToString();

        //노말 캐릭터 부터
        switch (main_Server_Chr_Select.card_index)
        {
            //음식 상점의 특별 계약 뽑기 파트
            case -4:
                Shop_Chr_Random_nomal_Coin();
                break;

            //0~12 는 코인 캐릭터들
            case 0:
                Shop_Chr_Black_Knight_Coin();
                break;

            case 1:
                Shop_Chr_White_knight_Coin();
                break;

            case 2:
                Shop_Chr_King_Knight_Coin();
                break;

            case 3:
                Shop_Chr_King_Women_Knigh_Coin();
                break;

            case 4:
                Shop_Chr_King_Sentry_Coin();
                break;

            case 5:
                Shop_Chr_Skeleton_King_Coin();
                break;

            case 6:
                Shop_Chr_Skeleton_Knight_Coin();
                break;

            case 7:
                Shop_Chr_Skeleton_Sentry_Coin();
                break;

            case 8:
                Shop_Chr_Grand_Coin();
                break;

            case 9:
                Shop_Chr_Skeleton_Coin();
                break;

            case 10:
                Shop_Chr_Merry_Coin();
                break;

            case 11:
                Shop_Chr_Duver_Coin();
                break;

            case 12:
                Shop_Chr_Durabel_Coin();
                break;

            //13,14,15 -> 보석 캐릭터들
        }
    }



    public void Shop_Chr_Gem()
    { //보석으로 캐릭터 구매시 함수
        CheckPurchasePopUp_Text.text = GameManager.gameManager.menu[104][GameManager.gameManager.nation].ToString();

        switch (main_Server_Chr_Select.card_index)
        {
            //음식 상점의 특별 계약 뽑기 파트
            case -4:
                Shop_Chr_Random();
                break;

            //음식 상점의 특별 계약 뽑기 파트
            case -3:
                Shop_Chr_Random();
                break;

            //음식 상점의 PET PACK 뽑기 파트
            case -2:
                Shop_Chr_Set2_Gem();
                break;

            //음식 상점의 Coin PACK 특별 계약 뽑기 파트
            case -1:
                Shop_Chr_Set1_Gem();
                break;

            //0~12 는 캐릭터 개별 구매
            case 0:
                Shop_Chr_Black_Knight_Gem();
                break;

            case 1:
                Shop_Chr_White_knight_Gem();
                break;

            case 2:
                Shop_Chr_King_Knigh_Gem();
                break;

            case 3:
                Shop_Chr_King_Women_Knigh_Gem();
                break;

            case 4:
                Shop_Chr_King_Sentry_Gem();
                break;

            case 5:
                Shop_Chr_Skeleton_King_Gem();
                break;

            case 6:
                Shop_Chr_Skeleton_Knight_Gem();
                break;

            case 7:
                Shop_Chr_Skeleton_Sentry_Gem();
                break;

            case 8:
                Shop_Chr_Grand_Gem();
                break;

            case 9:
                Shop_Chr_Skeleton_Gem();
                break;

            case 10:
                Shop_Chr_Merry_Gem();
                break;

            case 11:
                Shop_Chr_Duver_Gem();
                break;

            case 12:
                Shop_Chr_Durabel_Gem();
                break;
        }
    }

    public void Purchase()
    { // 구매시 코인 or 보석 차감 함수
        ObscuredBool random_box = random_check; // read before Set_Panrent2 (below, for heroes) clears random_check

        var bro2 = Backend.GameInfo.GetPrivateContents("item");

        if (!bro2.IsSuccess())
        {
            warningPopUp.SetActive(true);
            waringText.text = gameManager.menu[113][gameManager.nation].ToString();

        }

        else
        {
            item_Json = bro2.GetReturnValuetoJSON();

            ObscuredFloat decrease_money = float.Parse(item_Json["rows"][0][decrease_coin_or_gem]["N"].ToString());

            ObscuredFloat previous_money = decrease_money;

            ObscuredFloat previous_coin = float.Parse(item_Json["rows"][0]["coin"]["N"].ToString());

            if (decrease_money >= consumption)
            {
                decrease_money -= consumption;

                Param param = new Param();

                param.Add(decrease_coin_or_gem, (double)decrease_money);

                Backend.GameInfo.Update("item", inDate, param);

                if (layer_one == 1)
                { // 코인 or 맵 증가

                    item_Json = Backend.GameInfo.GetPrivateContents("item").GetReturnValuetoJSON();

                    ObscuredInt increase_now = int.Parse(item_Json["rows"][0][increase_what]["N"].ToString());

                    increase_now += increase;

                    Param param2 = new Param();

                    param2.Add(increase_what, (int)increase_now);

                    Backend.GameInfo.Update("item", inDate, param2);

                    item_Json = Backend.GameInfo.GetPrivateContents("item").GetReturnValuetoJSON();



                    if (increase_what == "map")
                    { //맵 늘릴 때 

                        Coin_Update();
                        Map_Update();
                    }


                    else
                    { //코인 늘렸을 때
                        Gem_Update();
                        Coin_Update();
                    }
                }

                else if (layer_one == 2)
                { // map 늘리지 않고 캐릭 포션 구매 할 땐

                    if (what_potion_or_chr == "potion")
                    {
                        //포션 파트
                        item_Json = Backend.GameInfo.GetPrivateContents("item").GetReturnValuetoJSON();

                        current_blue_potion = int.Parse(item_Json["rows"][0]["potion"][0]["blue_potion"]["N"].ToString());
                        current_orange_potion = int.Parse(item_Json["rows"][0]["potion"][0]["orange_potion"]["N"].ToString());
                        current_red_potion = int.Parse(item_Json["rows"][0]["potion"][0]["red_potion"]["N"].ToString());
                        current_purple_potion = int.Parse(item_Json["rows"][0]["potion"][0]["purple_potion"]["N"].ToString());
                        current_rainbow_potion = int.Parse(item_Json["rows"][0]["potion"][0]["rainbow_potion"]["N"].ToString());
                        mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);
                        mainServer_Potion.sb.Append("x ");

                        switch (increase_what)
                        {

                            case "blue_potion":

                                current_blue_potion++;

                                mainServer_Potion.sb.Append(current_blue_potion);

                                mainServer_Potion.blue_potion_text.text = mainServer_Potion.sb.ToString();

                                break;

                            case "orange_potion":

                                current_orange_potion++;

                                mainServer_Potion.sb.Append(current_orange_potion);

                                mainServer_Potion.orange_potion_text.text = mainServer_Potion.sb.ToString();
                                break;

                            case "red_potion":

                                current_red_potion++;

                                mainServer_Potion.sb.Append(current_red_potion);

                                mainServer_Potion.red_potion_text.text = mainServer_Potion.sb.ToString();
                                break;

                            case "purple_potion":

                                current_purple_potion++;

                                mainServer_Potion.sb.Append(current_purple_potion);

                                mainServer_Potion.purple_potion_text.text = mainServer_Potion.sb.ToString();
                                break;

                            case "rainbow_potion":

                                current_rainbow_potion++;

                                mainServer_Potion.sb.Append(current_rainbow_potion);
                                mainServer_Potion.rainbow_potion_text.text = mainServer_Potion.sb.ToString();

                                break;
                        }

                        Param param3 = new Param();
                        Dictionary<string, int> potion = new Dictionary<string, int>
                                    { {"blue_potion",current_blue_potion }
                                    , {"orange_potion",current_orange_potion }
                                    , {"red_potion",current_red_potion }
                                    , {"purple_potion",current_purple_potion }
                                    , {"rainbow_potion",current_rainbow_potion }
                                    };

                        param3.Add("potion", potion);

                        Backend.GameInfo.Update("item", inDate, param3);

                        item_Json = Backend.GameInfo.GetPrivateContents("item").GetReturnValuetoJSON();

                        Coin_Update();

                        mainServer_Potion.CheckZero();
                    }

                    else //이건 포션이 아니라 캐릭터 구매였을때
                    {
                        //캐릭터 파트
                        mainServer_Chr.Count_Read();

                        ObscuredBool chr_num = false;

                        set_hp_x = 1;

                        switch (increase_what)
                        {
                            //세트1 - 흑기사,백기사,왕자,왕녀궁수, 감시자
                            case "set1":

                                //set에 포함되는 캐릭터가 레벨이 0일 때
                                if (mainServer_Chr.black_knight_Level == 0)
                                {
                                    mainServer_Chr.black_knight_Level = 1;
                                    main_Server_Chr_Select.Level_Update();

                                    mainServer_Chr.black_knight_Lv_Text.text = "Lv 1";

                                    set_hp_x++;
                                }

                                //캐릭터가 가지고 있을때
                                else 
                                {
                                    mainServer_Chr.black_knight++;
                                    chr_num = true;
                                }

                                if (mainServer_Chr.white_knight_Level == 0)
                                {
                                    mainServer_Chr.white_knight_Level = 1;
                                    main_Server_Chr_Select.Level_Update();
                                    mainServer_Chr.white_knight_Lv_Text.text = "Lv 1";

                                    set_hp_x++;
                                }

                                else
                                {
                                    mainServer_Chr.white_knight++;
                                    chr_num = true;
                                }

                                if (mainServer_Chr.king_knight_Level == 0)
                                {
                                    mainServer_Chr.king_knight_Level = 1;
                                    main_Server_Chr_Select.Level_Update();

                                    mainServer_Chr.king_knight_Lv_Text.text  = "Lv 1";

                                    set_hp_x++;
                                }

                                else
                                {
                                    mainServer_Chr.king_knight++;
                                    chr_num = true;
                                }

                                if (mainServer_Chr.king_women_knigh_Level == 0)
                                {
                                    mainServer_Chr.king_women_knigh_Level = 1;
                                    main_Server_Chr_Select.Level_Update();
                                    mainServer_Chr.king_women_knigh_Lv_Text.text  = "Lv 1";

                                    set_hp_x++;
                                }

                                else
                                {
                                    mainServer_Chr.king_women_knigh++;
                                    chr_num = true;
                                }

                                if (mainServer_Chr.king_Sentry_Level == 0)
                                {
                                    mainServer_Chr.king_Sentry_Level = 1;
                                    main_Server_Chr_Select.Level_Update();
                                    mainServer_Chr.king_Sentry_Lv_Text.text  = "Lv 1";

                                    set_hp_x++;
                                }

                                else
                                {
                                    mainServer_Chr.king_Sentry++;
                                    chr_num = true;
                                }

                                //하나라도 증가 했으면
                                if (set_hp_x > 1)
                                {
                                    set_hp_x -= 1;
                                    main_Server_Chr_Select.Hp_Increase();
                                }

                                break;

                            //세트2 - 해골기사단장,해골기사,해골궁수,소검사,해골해적,감시자
                            case "set2":
                                //set에 포함되는 캐릭터가 레벨이 0일 때
                                if (mainServer_Chr.skeleton_king_Level == 0)
                                {
                                    mainServer_Chr.skeleton_king_Level = 1;
                                    main_Server_Chr_Select.Level_Update();
                                    mainServer_Chr.skeleton_king_Lv_Text.text  = "Lv 1";

                                    set_hp_x++;
                                }

                                //캐릭터가 가지고 있을때
                                else
                                {
                                    mainServer_Chr.skeleton_king++;
                                    chr_num = true;
                                }

                                if (mainServer_Chr.skeleton_knight_Level == 0)
                                {
                                    mainServer_Chr.skeleton_knight_Level = 1;
                                    main_Server_Chr_Select.Level_Update();
                                    mainServer_Chr.skeleton_knight_Lv_Text.text = "Lv 1";

                                    set_hp_x++;
                                }

                                else
                                {
                                    mainServer_Chr.skeleton_knight++;
                                    chr_num = true;
                                }

                                if (mainServer_Chr.skeleton_Sentry_Level == 0)
                                {
                                    mainServer_Chr.skeleton_Sentry_Level = 1;
                                    main_Server_Chr_Select.Level_Update();
                                    mainServer_Chr.skeleton_Sentry_Lv_Text.text = "Lv 1";
                                    
                                    set_hp_x++;
                                }

                                else
                                {
                                    mainServer_Chr.skeleton_Sentry++;
                                    chr_num = true;
                                }

                                if (mainServer_Chr.grand_Level == 0)
                                {
                                    mainServer_Chr.grand_Level = 1;
                                    main_Server_Chr_Select.Level_Update();
                                    mainServer_Chr.grand_Lv_Text.text  = "Lv 1";

                                    set_hp_x++;
                                }

                                else
                                {
                                    mainServer_Chr.grand++;
                                    chr_num = true;
                                }

                                if (mainServer_Chr.skeleton_Level == 0)
                                {
                                    mainServer_Chr.skeleton_Level = 1;
                                    main_Server_Chr_Select.Level_Update();
                                    mainServer_Chr.skeleton_Lv_Text.text  = "Lv 1";

                                    set_hp_x++;
                                }

                                else
                                {
                                    mainServer_Chr.skeleton++;
                                    chr_num = true;
                                }

                                //하나라도 증가 했으면
                                if (set_hp_x > 1)
                                {
                                    set_hp_x -= 1;
                                    main_Server_Chr_Select.Hp_Increase();
                                }

                                break;

                            case "black_knight":

                                if (mainServer_Chr.black_knight_Level == 0)
                                {
                                    mainServer_Chr.black_knight_Level = 1;
                                    main_Server_Chr_Select.Level_Update();
                                    mainServer_Chr.black_knight_Lv_Text.text  =  "Lv 1";
                                    main_Server_Chr_Select.Hp_Increase();
                                }

                                else
                                {
                                    mainServer_Chr.black_knight++;
                                    chr_num = true;
                                }

                                break;

                            case "white_knight":

                                if (mainServer_Chr.white_knight_Level == 0)
                                {
                                    mainServer_Chr.white_knight_Level = 1;
                                    main_Server_Chr_Select.Level_Update();
                                    mainServer_Chr.white_knight_Lv_Text.text  = "Lv 1";

                                    main_Server_Chr_Select.Hp_Increase();
                                }

                                else
                                {
                                    mainServer_Chr.white_knight++;
                                    chr_num = true;
                                }

                                break;

                            case "king_knight":

                                if (mainServer_Chr.king_knight_Level == 0)
                                {
                                    mainServer_Chr.king_knight_Level = 1;
                                    main_Server_Chr_Select.Level_Update();
                                    mainServer_Chr.king_knight_Lv_Text.text = "Lv 1";

                                    main_Server_Chr_Select.Hp_Increase();
                                }

                                else
                                {
                                    mainServer_Chr.king_knight++;
                                    chr_num = true;
                                }
                                break;

                            case "king_women_knigh":

                                if (mainServer_Chr.king_women_knigh_Level == 0)
                                {
                                    mainServer_Chr.king_women_knigh_Level = 1;
                                    main_Server_Chr_Select.Level_Update();
                                    mainServer_Chr.king_women_knigh_Lv_Text.text = "Lv 1";

                                    main_Server_Chr_Select.Hp_Increase();
                                }

                                else
                                {
                                    mainServer_Chr.king_women_knigh++;
                                    chr_num = true;
                                }

                                break;

                            case "king_Sentry":

                                if (mainServer_Chr.king_Sentry_Level == 0)
                                {
                                    mainServer_Chr.king_Sentry_Level = 1;
                                    main_Server_Chr_Select.Level_Update();
                                    mainServer_Chr.king_Sentry_Lv_Text.text  = "Lv 1";

                                    main_Server_Chr_Select.Hp_Increase();
                                }

                                else
                                {
                                    mainServer_Chr.king_Sentry++;
                                    chr_num = true;
                                }
                                break;

                            case "skeleton_king":

                                if (mainServer_Chr.skeleton_king_Level == 0)
                                {
                                    mainServer_Chr.skeleton_king_Level = 1;
                                    main_Server_Chr_Select.Level_Update();
                                    mainServer_Chr.skeleton_king_Lv_Text.text  = "Lv 1";

                                    main_Server_Chr_Select.Hp_Increase();
                                }

                                else
                                {
                                    mainServer_Chr.skeleton_king++;
                                    chr_num = true;
                                }
                                break;

                            case "skeleton_knight":

                                if (mainServer_Chr.skeleton_knight_Level == 0)
                                {
                                    mainServer_Chr.skeleton_knight_Level = 1;
                                    main_Server_Chr_Select.Level_Update();
                                    mainServer_Chr.skeleton_knight_Lv_Text.text  = "Lv 1";

                                    main_Server_Chr_Select.Hp_Increase();
                                }

                                else
                                {
                                    mainServer_Chr.skeleton_knight++;
                                    chr_num = true;
                                }
                                break;

                            case "skeleton_Sentry":

                                if (mainServer_Chr.skeleton_Sentry_Level == 0)
                                {
                                    mainServer_Chr.skeleton_Sentry_Level = 1;
                                    main_Server_Chr_Select.Level_Update();
                                    mainServer_Chr.skeleton_Sentry_Lv_Text.text  = "Lv 1";

                                    main_Server_Chr_Select.Hp_Increase();
                                }

                                else
                                {
                                    mainServer_Chr.skeleton_Sentry++;
                                    chr_num = true;
                                }
                                break;

                            case "grand":

                                if (mainServer_Chr.grand_Level == 0)
                                {
                                    mainServer_Chr.grand_Level = 1;
                                    main_Server_Chr_Select.Level_Update();
                                    mainServer_Chr.grand_Lv_Text.text  = "Lv 1";

                                    main_Server_Chr_Select.Hp_Increase();
                                }

                                else
                                {
                                    mainServer_Chr.grand++;
                                    chr_num = true;
                                }
                                break;

                            case "skeleton":

                                if (mainServer_Chr.skeleton_Level == 0)
                                {
                                    mainServer_Chr.skeleton_Level = 1;
                                    main_Server_Chr_Select.Level_Update();
                                    mainServer_Chr.skeleton_Lv_Text.text  = "Lv 1";

                                    main_Server_Chr_Select.Hp_Increase();
                                }

                                else
                                {
                                    mainServer_Chr.skeleton++;
                                    chr_num = true;
                                }
                                break;

                            case "merry":

                                if (mainServer_Chr.merry_Level == 0)
                                {
                                    mainServer_Chr.merry_Level = 1;
                                    main_Server_Chr_Select.Level_Update();
                                    mainServer_Chr.merry_Lv_Text.text  = "Lv 1";

                                    main_Server_Chr_Select.Hp_Increase();
                                }

                                else
                                {
                                    mainServer_Chr.merry++;
                                    chr_num = true;
                                }
                                break;

                            case "duver":

                                if (mainServer_Chr.duver_Level == 0)
                                {
                                    mainServer_Chr.duver_Level = 1;
                                    main_Server_Chr_Select.Level_Update();
                                    mainServer_Chr.duver_Lv_Text.text  = "Lv 1";

                                    main_Server_Chr_Select.Hp_Increase();
                                }

                                else
                                {
                                    mainServer_Chr.duver++;
                                    chr_num = true;
                                }
                                break;


                            case "durabel":

                                if (mainServer_Chr.durabel_Level == 0)
                                {
                                    mainServer_Chr.durabel_Level = 1;
                                    main_Server_Chr_Select.Level_Update();
                                    mainServer_Chr.durabel_Lv_Text.text  = "Lv 1";

                                    main_Server_Chr_Select.Hp_Increase();
                                }

                                else
                                {
                                    mainServer_Chr.durabel++;
                                    chr_num = true;
                                }

                                break;

                            case "king":

                                if (mainServer_Chr.king_Level == 0)
                                {
                                    mainServer_Chr.king_Level = 1;
                                    main_Server_Chr_Select.Level_Update();
                                    mainServer_Chr.king_Lv_Text.text  = "Lv 1";

                                    main_Server_Chr_Select.Hp_Increase();
                                }

                                else
                                {
                                    mainServer_Chr.king++;
                                    chr_num = true;
                                }
                                break;

                            case "queen":

                                if (mainServer_Chr.queen_Level == 0)
                                {
                                    mainServer_Chr.queen_Level = 1;
                                    main_Server_Chr_Select.Level_Update();
                                    mainServer_Chr.queen_Lv_Text.text  = "Lv 1";

                                    main_Server_Chr_Select.Hp_Increase();
                                }
                                else
                                {
                                    mainServer_Chr.queen++;
                                    chr_num = true;
                                }
                                break;

                            case "princess":

                                if (mainServer_Chr.princess_Level == 0)
                                {
                                    mainServer_Chr.princess_Level = 1;
                                    main_Server_Chr_Select.Level_Update();
                                    mainServer_Chr.princess_Lv_Text.text  = "Lv 1";

                                    main_Server_Chr_Select.Hp_Increase();
                                }

                                else
                                {
                                    mainServer_Chr.princess++;
                                    chr_num = true;
                                }

                                break;
                        }

                        if (chr_num)
                        {
                            Param param4 = new Param();

                            Dictionary<string, int> character_Dic = new Dictionary<string, int>
                            { {"Black_knight", mainServer_Chr.black_knight }
                            , {"White_knight", mainServer_Chr.white_knight }
                            , {"King's_knight", mainServer_Chr.king_knight }
                            , {"King's_women_knight",mainServer_Chr.king_women_knigh }
                            , {"King's_Sentry",mainServer_Chr.king_Sentry }
                            , {"Skeleton_king",mainServer_Chr.skeleton_king }
                            , {"Skeleton_knight",mainServer_Chr.skeleton_knight }
                            , {"Skeleton_Sentry",mainServer_Chr.skeleton_Sentry }
                            , {"Grand", mainServer_Chr.grand }
                            , {"Skeleton",mainServer_Chr.skeleton }
                            , {"Merry",mainServer_Chr.merry }
                            , {"Duver",mainServer_Chr.duver }
                            , {"Durabel",mainServer_Chr.durabel }
                            , {"King",mainServer_Chr.king }
                            , {"Queen",mainServer_Chr.queen }
                            , {"Princess",mainServer_Chr.princess }
                            };

                            param4.Add("character", character_Dic);

                            Backend.GameInfo.Update("item", mainServer_Chr.inDate, param4);

                            mainServer_Chr.Count_Read();
                            mainServer_Chr.Count_Text_Update();
                        }

                        chr_num = false;
                        set_hp_x = 1;
                        mainServer_Chr.Level_Read();
                        mainServer_Chr.CheckZero();

                        item_Json = Backend.GameInfo.GetPrivateContents("item").GetReturnValuetoJSON();

                        if (decrease_coin_or_gem == "gem")
                        {
                            Gem_Update();

                        }
                        else // 떨어지는게 코인일때(혹시 모르니 만들어 둠)
                        {
                            Coin_Update();
                        }

                        main_Server_Chr_Select.chr_Purchase_Canvas.SetActive(false);
                        main_Server_Chr_Select.fade_Object.SetActive(false);
                        main_Server_Chr_Select.chr_Purchase_Particle.Stop(); main_Server_Chr_Select.chr_Purchase_Particle.Clear();
                        main_Server_Chr_Select.Set_Panrent2();
                    }
                }
                else //3이면
                {
                    if (increase_what != "nickname_change")
                    {

                        Dictionary<string, int> challenge = new Dictionary<string, int>
                            { {"stage_1_challenge_Count",0}
                            ,{"stage_1_success_Count",0}
                            ,{"stage_2_challenge_Count",0}
                            ,{"stage_2_success_Count",0}
                            ,{"stage_3_challenge_Count",0}
                            ,{"stage_3_success_Count",0}
                            ,{"stage_4_challenge_Count",0}
                            ,{"stage_4_success_Count",0}
                            ,{"stage_5_challenge_Count",0}
                            ,{"stage_5_success_Count",0}
                            ,{"stage_6_challenge_Count",0}
                            ,{"stage_6_success_Count",0}
                            ,{"stage_7_challenge_Count",0}
                            ,{"stage_7_success_Count",0}
                            ,{"stage_8_challenge_Count",0}
                            ,{"stage_8_success_Count",0}
                            ,{"stage_9_challenge_Count",0}
                            ,{"stage_9_success_Count",0}
                            ,{"stage_10_challenge_Count",0}
                            ,{"stage_10_success_Count",0}
                            ,{"stage_11_challenge_Count",0}
                            ,{"stage_11_success_Count",0}
                            ,{"stage_12_challenge_Count",0}
                            ,{"stage_12_success_Count",0}
                            ,{"stage_13_challenge_Count",0}
                            ,{"stage_13_success_Count",0}
                            ,{"stage_14_challenge_Count",0}
                            ,{"stage_14_success_Count",0}
                            };


                        Param param_retry = new Param();

                        param_retry.Add("challenge_success_count", challenge);

                        Backend.GameInfo.Update("character", mainServer_Chr.inDate2, param_retry);

                        mainServer_Chr.character = Backend.GameInfo.GetPrivateContents("character").GetReturnValuetoJSON();

                        rankController.Rank_Stage1();
                    }

                    item_Json = Backend.GameInfo.GetPrivateContents("item").GetReturnValuetoJSON();

                    Gem_Update();

                }

                Param param_log = new Param();
                param_log.Add("What_Purchase", increase_what);
                param_log.Add("Consumption", (double)consumption);

                if (random_box == true)
                {
                    param_log.Add("Random", true);
                }

                if (decrease_coin_or_gem == "coin")
                {
                    param_log.Add("Previous_Coin", (double)previous_money);
                    param_log.Add("After_Coin", item_Json["rows"][0]["coin"]["N"].ToString());
                    Backend.GameInfo.InsertLog("Purchase_Coin", param_log, callback => { });

                }
                else
                {
                    param_log.Add("Previous_Coin", (double)previous_coin);
                    param_log.Add("After_Coin", item_Json["rows"][0]["coin"]["N"].ToString());

                    param_log.Add("Previous_Gem", (double)previous_money);
                    param_log.Add("After_Gem", item_Json["rows"][0]["gem"]["N"].ToString());

                    Backend.GameInfo.InsertLog("Purchase_Gem", param_log, callback => { });
                }

                if (random_box == false && increase_what != "nickname_change")
                { // 별도의 랜덤 캐릭터가 아닐때 코인 사운드
                    mainSound.CoinSound();

                    if (consumption == 0) // 광고시청 구매로 코인사운드 출력, 그리고 WarningText 따로 출력시.
                    {

                        switch (increase_what)
                        {
                            case "durabel":

                                warningPopUp.SetActive(true);

                                mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);

                                if (gameManager.nation == "en")
                                {
                                    mainServer_Potion.sb.Append("Got ");
                                }
                                else
                                {
                                    mainServer_Potion.sb.Append("<b>");
                                }


                                mainServer_Potion.sb.Append("<color=#E06000>");
                                mainServer_Potion.sb.Append(gameManager.menu[29][gameManager.nation].ToString());
                                mainServer_Potion.sb.Append("</color> ");

                                if (gameManager.nation != "en")
                                {
                                    mainServer_Potion.sb.Append("</b>");
                                    mainServer_Potion.sb.Append(gameManager.menu[132][gameManager.nation].ToString());
                                }

                                else
                                {
                                    mainServer_Potion.sb.Append("!");
                                }

                                waringText.text = mainServer_Potion.sb.ToString();

                                mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);
                                break;

                            case "duver":

                                warningPopUp.SetActive(true);

                                mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);

                                if (gameManager.nation == "en")
                                {
                                    mainServer_Potion.sb.Append("Got ");
                                }
                                else
                                {
                                    mainServer_Potion.sb.Append("<b>");
                                }

                                mainServer_Potion.sb.Append("<color=#E06000>");
                                mainServer_Potion.sb.Append(gameManager.menu[28][gameManager.nation].ToString());
                                mainServer_Potion.sb.Append("</color> ");

                                if (gameManager.nation != "en")
                                {
                                    mainServer_Potion.sb.Append("</b>");
                                    mainServer_Potion.sb.Append(gameManager.menu[132][gameManager.nation].ToString());
                                }

                                else
                                {
                                    mainServer_Potion.sb.Append("!");
                                }

                                waringText.text = mainServer_Potion.sb.ToString();

                                mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);
                                break;


                            case "black_knight":
                                warningPopUp.SetActive(true);
                                mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);

                                if (gameManager.nation == "en")
                                {
                                    mainServer_Potion.sb.Append("Got ");
                                }
                                else
                                {
                                    mainServer_Potion.sb.Append("<b>");
                                }

                                mainServer_Potion.sb.Append("<color=#E06000>");
                                mainServer_Potion.sb.Append(gameManager.menu[17][gameManager.nation].ToString());
                                mainServer_Potion.sb.Append("</color> ");

                                if (gameManager.nation != "en")
                                {
                                    mainServer_Potion.sb.Append("</b>");
                                    mainServer_Potion.sb.Append(gameManager.menu[132][gameManager.nation].ToString());
                                }

                                else
                                {
                                    mainServer_Potion.sb.Append("!");
                                }

                                waringText.text = mainServer_Potion.sb.ToString();

                                mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);

                                break;

                            case "grand":
                                warningPopUp.SetActive(true);

                                mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);
                                if (gameManager.nation == "en")
                                {
                                    mainServer_Potion.sb.Append("Got ");
                                }
                                else
                                {
                                    mainServer_Potion.sb.Append("<b>");
                                }

                                mainServer_Potion.sb.Append("<color=#E06000>");
                                mainServer_Potion.sb.Append(gameManager.menu[25][gameManager.nation].ToString());
                                mainServer_Potion.sb.Append("</color> ");

                                if (gameManager.nation != "en")
                                {
                                    mainServer_Potion.sb.Append("</b>");
                                    mainServer_Potion.sb.Append(gameManager.menu[132][gameManager.nation].ToString());
                                }

                                else
                                {
                                    mainServer_Potion.sb.Append("!");
                                }
                                waringText.text = mainServer_Potion.sb.ToString();

                                mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);

                                break;

                            case "blue_potion":
                                warningPopUp.SetActive(true);

                                mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);
                                if (gameManager.nation == "en")
                                {
                                    mainServer_Potion.sb.Append("Got ");
                                }
                                else
                                {
                                    mainServer_Potion.sb.Append("<b>");
                                }
                                mainServer_Potion.sb.Append("<color=#E06000>");
                                mainServer_Potion.sb.Append(gameManager.menu[39][gameManager.nation].ToString());
                                mainServer_Potion.sb.Append("</color> ");

                                if (gameManager.nation != "en")
                                {
                                    mainServer_Potion.sb.Append("</b>");
                                    mainServer_Potion.sb.Append(gameManager.menu[132][gameManager.nation].ToString());
                                }

                                else
                                {
                                    mainServer_Potion.sb.Append("!");
                                }

                                waringText.text = mainServer_Potion.sb.ToString();

                                mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);

                                break;

                            case "orange_potion":

                                warningPopUp.SetActive(true);

                                mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);
                                if (gameManager.nation == "en")
                                {
                                    mainServer_Potion.sb.Append("Got ");
                                }
                                else
                                {
                                    mainServer_Potion.sb.Append("<b>");
                                }
                                mainServer_Potion.sb.Append("<color=#E06000>");
                                mainServer_Potion.sb.Append(gameManager.menu[40][gameManager.nation].ToString());
                                mainServer_Potion.sb.Append("</color> ");
                                if (gameManager.nation != "en")
                                {
                                    mainServer_Potion.sb.Append("</b>");
                                    mainServer_Potion.sb.Append(gameManager.menu[132][gameManager.nation].ToString());
                                }

                                else
                                {
                                    mainServer_Potion.sb.Append("!");
                                }
                                waringText.text = mainServer_Potion.sb.ToString();

                                mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);

                                break;

                            case "red_potion":
                                warningPopUp.SetActive(true);

                                mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);
                                if (gameManager.nation == "en")
                                {
                                    mainServer_Potion.sb.Append("Got ");
                                }
                                else
                                {
                                    mainServer_Potion.sb.Append("<b>");
                                }
                                mainServer_Potion.sb.Append("<color=#E06000>");
                                mainServer_Potion.sb.Append(gameManager.menu[41][gameManager.nation].ToString());
                                mainServer_Potion.sb.Append("</color> ");
                                if (gameManager.nation != "en")
                                {
                                    mainServer_Potion.sb.Append("</b>");
                                    mainServer_Potion.sb.Append(gameManager.menu[132][gameManager.nation].ToString());
                                }

                                else
                                {
                                    mainServer_Potion.sb.Append("!");
                                }
                                waringText.text = mainServer_Potion.sb.ToString();

                                mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);

                                break;

                            case "purple_potion":

                                warningPopUp.SetActive(true);

                                mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);
                                if (gameManager.nation == "en")
                                {
                                    mainServer_Potion.sb.Append("Got ");
                                }
                                else
                                {
                                    mainServer_Potion.sb.Append("<b>");
                                }
                                mainServer_Potion.sb.Append("<color=#E06000>");
                                mainServer_Potion.sb.Append(gameManager.menu[42][gameManager.nation].ToString());
                                mainServer_Potion.sb.Append("</color> ");
                                if (gameManager.nation != "en")
                                {
                                    mainServer_Potion.sb.Append("</b>");
                                    mainServer_Potion.sb.Append(gameManager.menu[132][gameManager.nation].ToString());
                                }

                                else
                                {
                                    mainServer_Potion.sb.Append("!");
                                }
                                waringText.text = mainServer_Potion.sb.ToString();

                                mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);

                                break;

                            case "rainbow_potion":

                                warningPopUp.SetActive(true);

                                mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);
                                if (gameManager.nation == "en")
                                {
                                    mainServer_Potion.sb.Append("Got ");
                                }
                                else
                                {
                                    mainServer_Potion.sb.Append("<b>");
                                }
                                mainServer_Potion.sb.Append("<color=#E06000>");
                                mainServer_Potion.sb.Append(gameManager.menu[43][gameManager.nation].ToString());
                                mainServer_Potion.sb.Append("</color> ");

                                if (gameManager.nation != "en")
                                {
                                    mainServer_Potion.sb.Append("</b>");
                                    mainServer_Potion.sb.Append(gameManager.menu[132][gameManager.nation].ToString());
                                }

                                else
                                {
                                    mainServer_Potion.sb.Append("!");
                                }
                                waringText.text = mainServer_Potion.sb.ToString();

                                mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);

                                break;

                        }
                    }

                    else
                    {
                        warningPopUp.SetActive(true);
                        waringText.text = GameManager.gameManager.menu[126][GameManager.gameManager.nation].ToString();

                    }
                }


                else if (layer_one != 3)
                { // 별도의 랜덤 캐릭터 일때 (보석 + 코인 상황 생각할 수 있으니 if(Layer_one==3)이면 실행 x
                  //Random 한 캐릭터 나오는 곳

                    StartCoroutine(Random_Result());
                    mainSound.CoinSound();
                }
            }

            else //코인 or 보석 갯수가 부족할 때
            {
                warningPopUp.SetActive(true);
                mainSound.ButtonSound();

                if (gameManager.nation == "en")
                {
                    waringText.fontStyle = FontStyle.Normal;
                }
                else
                {
                    waringText.fontStyle = FontStyle.Bold;
                }

                if (decrease_coin_or_gem == "coin")
                {
                    waringText.text = GameManager.gameManager.menu[128][GameManager.gameManager.nation].ToString(); // "코인이 부족합니다.";
                }

                else
                {
                    waringText.text = GameManager.gameManager.menu[129][GameManager.gameManager.nation].ToString();//"보석이 부족합니다.";
                }
            }
        }
    }

    public void Coin_Update()
    { // 코인 텍스트 함수

        coin_amount.text = string.Format("{0:n0}", int.Parse(item_Json["rows"][0]["coin"]["N"].ToString()));
    }

    void Map_Update()
    { //맵 텍스트 함수

        map_amount.text = string.Format("{0:n0}", int.Parse(item_Json["rows"][0]["map"]["N"].ToString()));
    }

    public void Gem_Update()
    { // 보석 텍스트 함수

        gem_amount.text = string.Format("{0:n0}", int.Parse(item_Json["rows"][0]["gem"]["N"].ToString()));
    }


    public void Stage_Map_Reduce(ObscuredFloat reduce_map)
    { //스테이지 건설시 맵 차감 함수
        for (int i = 0; i < item_Json["rows"].Count; i++)
        {
            //월패스에 가입하지 않았을 때만 
            if (!item_Json["rows"][i].Keys.Contains("Unlimited_Map") && mainServer_Chr.character["rows"][0]["stage"]["N"].ToString() != "1")
            {
                Param param = new Param();

                param.Add("map", (double)((float)reduce_map - 1f));

                Backend.GameInfo.Update("item", inDate, param, callback =>
                {
                });
            }
        }
    }
}
