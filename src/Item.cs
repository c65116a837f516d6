/*
 * Loads the player's potions, max HP, selected character and stage records from the Backend server
 * when a stage scene starts, applies them to the Player and the UI, and writes progress back at
 * key moments. Awake initializes the connection and always goes through backendCallback, which
 * uses server_check_int to either run the full load in Awake_Function or resend a pending potion
 * save. Using a potion first sends the lowered count to the server; its callback only raises
 * isSuccess, Update then applies the heal through Potion, and CheckPo pauses the game if no answer
 * arrives within three seconds. BestTimeSet runs once at load to show the stored best time, and on
 * later calls it shows the clear time and rolls the coin reward, which Stage_End_Update saves
 * along with records, counts and the next unlocked stage. Every server write reuses the row keys
 * and cached JSON read in Awake_Function.
 */
using BackEnd;
using CodeStage.AntiCheat.ObscuredTypes;
using Corutin_Optimization;
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

//아이템 스크립트인데 스테이지 마다 보존해야하는 정보들도 같이 저장하는 놈.
//난 모든걸 저장하고 불러올 때 한군데서 하려고 저렇게 만든건데 지금보니까 아쉽네 좀 그냥 저장함.
public class Item : MonoBehaviour {
    //UI
    [HideInInspector]
    public FollowPlayer followPlayer;
    [HideInInspector]
    public Player player;
    [HideInInspector]
    public Text blue_potion_text, orange_potion_text, red_potion_text, purple_potion_text, rainbow_potion_text;
    [HideInInspector]
    public Image blue_potion_Image, orange_potion_Image, red_potion_Image, purple_potion_Image, rainbow_potion_Image;
    [HideInInspector]
    public AudioSource potion_Sound;

    //진행상황 게임정보 로드용
    #region 일단은 인데이트 고정이라 그냥 저장.
    ObscuredString inDate, inDate2, inDate3, public_inDate;
    #endregion

    #region InDate내 아이템 정보 로드.
    /// <summary>
    /// Local potion counts parsed from the item row at load. Potion lowers them only after the
    /// server has accepted the new counts, and CheckZero and CheckPo read them.
    /// </summary>
    ObscuredInt current_Blue_Potion, current_Orange_Potion, current_Red_Potion, current_Purple_Potion, current_Rainbow_Potion;
    /// <summary>
    /// This is a selector, not only a heal amount: it decides which potion the next save and use
    /// refer to. 10, 40 and 80 are the flat heals of blue, orange and red, while 1 and 2 are codes
    /// for purple (half of max HP) and rainbow (full HP).
    /// </summary>
    ObscuredInt potion_Increase_Amount;
    ObscuredFloat current_Potion;
    /// <summary>
    /// Max HP as text from the item row; Awake_Function parses it once into player.max_Player_Hp.
    /// </summary>
    ObscuredString maxHp;
    /// <summary>
    /// Amount added to the blue potion count by Tutuorial_Potion.
    /// </summary>
    public ObscuredInt tutorial_Potion;
    #endregion

    #region 캐릭터 체인지 관련.
    [HideInInspector]
    public GameObject black_knight, white_knight, king_knight, king_women_knigh, king_Sentry,
        skeleton_king, skeleton_knight, skeleton_Sentry, grand, skeleton, merry, duver, durabel, king, queen, princess;

    /// <summary>
    /// Selected character id as a string, "0" to "15", read from the public table. Chr_Change and
    /// BestTimeSet switch on it to pick the model and the bonuses.
    /// </summary>
    ObscuredString current_Chr;


    #endregion

    #region 서버에서 불러오는 정보들  
    /// <summary>
    /// Server rows loaded once in Awake_Function and kept as a snapshot. Later reads of coins,
    /// gems, map, stage and counts use these cached values, not fresh ones, so every value written
    /// from them is relative to the state at scene load.
    /// </summary>
    public JsonData item_Json;
    /// <summary>
    /// Character row: highest unlocked stage, per-stage challenge and success counts, and
    /// per-character levels.
    /// </summary>
    public JsonData character;
    /// <summary>
    /// This user's public row, holding the best time of each stage under keys such as stage_one.
    /// </summary>
    JsonData publicTable_Json;
    #endregion

    #region 타이머 관련 모든 것
    public Text timer_Text;
    public Timer timer;
    public Save save;
    /// <summary>
    /// Stage number, 1 to 14, that drives every per-stage switch: starting floor, quest check,
    /// reward range, record key and the scene to reload. A value outside a switch's cases leaves
    /// that switch without effect.
    /// </summary>
    public ObscuredInt what_Stage;

    public GameObject server_warnning;
    public GameObject gem_warnning;
    /// <summary>
    /// Connection state read by backendCallback and Server_Reset: 0 means the initial load is still
    /// needed, 1 means a potion save was sent and can be resent, 2 means the load itself failed and
    /// the scene has to be reloaded.
    /// </summary>
    ObscuredInt server_check_int;
    #endregion

    #region EndPage
    public Text clearTime_Text, bestTime_Text;
    /// <summary>
    /// False until the first BestTimeSet call ends. That first call shows the stored best time;
    /// every later call takes the end-of-stage branch and uses the timer.
    /// </summary>
    ObscuredBool timeCheck;
    public Text new_text;
    public AudioSource new_Sound;
    public Setting setting;

    /// <summary>
    /// Character bonuses. The potion bonus is added by Chr_Change and used on flat and half heals;
    /// the coin bonus is computed in BestTimeSet's end pass and added to the coins in
    /// Stage_End_Update.
    /// </summary>
    ObscuredInt chr_Ablity_Potion_Plus, chr_Ablity_Coin_Plus;
    public Text chr_Bonus_Text;
    /// <summary>
    /// Raised by the potion save callback and consumed by Update on the next frame, so the heal and
    /// the UI changes run from Update rather than inside the callback.
    /// </summary>
    bool isSuccess;
    public GameObject quest_npc_object;
    #endregion

    #region Reward New
    /// <summary>
    /// Coin reward of this run: rolled in BestTimeSet's end pass, doubled by Ad_Coin_Reward_x2 and
    /// added to the saved coins by Stage_End_Update. It stays 0 until rolled.
    /// </summary>
    ObscuredInt random = 0;
    public Text reward_Text, reward_x2_Text, reward_x2_Text_2;
    public Image reward_x2_Image, reward_x2_Image_2;
    /// <summary>
    /// Set once the double reward has been taken; the greyed-out x2 buttons show the same state.
    /// </summary>
    public ObscuredBool reward_check;
    /// <summary>
    /// Holds the result of the last asynchronous potion save until Update reads it and clears it.
    /// </summary>
    BackendReturnObject bro = new BackendReturnObject();
    public JsonData userInfo_Json;
    public JsonData quest_Achievements;
    /// <summary>
    /// Shared builder reused by Setting_Floor_Update and the reward count-up, each clearing it
    /// first. BestTimeSet and Floor_Bonus declare local builders with the same name instead.
    /// </summary>
    public StringBuilder sb = new StringBuilder();
    #endregion

    #region Quest_Reward
    public Text setting_floor_current;
    /// <summary>
    /// Shows the current floor as "(", the floor number, entry 87 of GameManager's menu table for
    /// the current nation, and ")". For example, floor 13 gives "(13" followed by that entry and
    /// ")".
    /// </summary>
    public void Setting_Floor_Update()
    {
        sb.Remove(0, sb.Length);
        sb.Append("(");
        sb.Append(player.myfloor_int);
        sb.Append(GameManager.gameManager.menu[87][GameManager.gameManager.nation].ToString());
        sb.Append(")");
        setting_floor_current.text = sb.ToString();
    }
    public Text floor_reward_Text;
    #endregion

    /// <summary>
    /// New-record effect. After 1.85 s it shows new_text at scale 2, shrinking it by 7 per second
    /// while the alpha rises by 3.5 per second. The shrink to 0.41 takes about (2 − 0.41) / 7 ≈
    /// 0.23 s, so it ends near alpha 0.8.
    /// </summary>
    IEnumerator NewText()
    {
        yield return YieldInstructionCache.WaitForSeconds(1.85f);
        // The sound plays only when SfxSetting returns 0; the same test guards every sound in this
        // class.
        if (setting.SfxSetting() == 0)
        {
            new_Sound.Play();
        }
        ObscuredFloat zoom = 2f;
        ObscuredFloat a = 0;
        new_text.gameObject.SetActive(true);
        new_text.gameObject.transform.localScale = new Vector3(zoom, zoom, zoom);
        // The loop tests the scale actually set, so one long frame can take it below 0.41; the
        // line after the loop sets it to exactly 0.41.
        while (new_text.gameObject.transform.localScale.x > 0.41f)
        {
            zoom -= 7 * Time.deltaTime;
            a += 3.5f * Time.deltaTime;
            new_text.color = new Color(1.0f, 0.1803f, 0.0235f, a);
            new_text.gameObject.transform.localScale = new Vector3(zoom, zoom, zoom);
            yield return YieldInstructionCache.WaitForSeconds(0.01f);
        }
        new_text.gameObject.transform.localScale = new Vector3(0.41f, 0.41f, 0.41f);
    }
    /// <summary>
    /// Coin bonus popup. It sets the localized label and bonus value, waits 1.6 s, then grows the
    /// text from scale 0 by 6 per second until x reaches about 0.8, which takes roughly 0.13 s.
    /// </summary>
    IEnumerator Chr_Coin_Co()
    {
        chr_Bonus_Text.gameObject.SetActive(true);
        // Only ko, en, jp and zh_TW get a label; any other nation keeps whatever text the object
        // already had.
        switch (GameManager.gameManager.nation)
        {
            case "ko":
                chr_Bonus_Text.text = "<b>캐릭터보너스</b>\n+ " + chr_Ablity_Coin_Plus;
                break;
            case "en":
                chr_Bonus_Text.text = "Bonus\n + " + chr_Ablity_Coin_Plus;
                break;
            case "jp":
                chr_Bonus_Text.text = "<b>ボーナス</b>\n+ " + chr_Ablity_Coin_Plus;
                break;
            case "zh_TW":
                chr_Bonus_Text.text = "<b>獎金</b>\n+ " + chr_Ablity_Coin_Plus;
                break;
        }
        ObscuredFloat a = 0;
        chr_Bonus_Text.gameObject.transform.localScale = new Vector3(a, a, a);
        yield return YieldInstructionCache.WaitForSeconds(1.6f);
        // The growth stops on the x axis alone.
        while (chr_Bonus_Text.gameObject.transform.localScale.x < 0.7985185)
        {
            a += 6f * Time.deltaTime;
            chr_Bonus_Text.gameObject.transform.localScale = new Vector3(a, a, a);
            yield return YieldInstructionCache.WaitForSeconds(0.01f);
        }
        // The final scale is not uniform: after the loop, each axis is set to its own target
        // value.
        chr_Bonus_Text.gameObject.transform.localScale = new Vector3(0.7985185f, 0.7329295f, 0.6563618f);
    }
    #region 포션
    /// <summary>
    /// Stores 0 under the "Push" preference and registers the Android device token, logging the
    /// result of that call.
    /// </summary>
    public void Push_On()
    {
        PlayerPrefs.SetInt("Push", 0);
        Debug.Log(Backend.Android.PutDeviceToken());
    }
    /// <summary>
    /// Main-thread half of the potion save. When the callback has flagged a result, it either
    /// pauses the game behind the server warning or applies the potion, then clears the flag so
    /// each result is handled once.
    /// </summary>
    void Update()
    {
        if (isSuccess)
        {
            Backend.BMember.SaveToken(bro);
            if (!bro.IsSuccess())
            {
                server_warnning.SetActive(true);
                Time.timeScale = 0;
                Debug.Log("노연결");
            }
            else
            {
                // The heal is applied only here, after the server accepted the lowered count, so
                // the local and stored counts change together.
                Potion();
                server_warnning.SetActive(false);
                // StopCoroutine with a name only stops coroutines started with that same name.
                // That is why Potion_End_Update starts CheckPo by string; this call cancels its
                // three-second timeout.
                StopCoroutine("CheckPo");
            }
            // Reset after both outcomes. On failure the game stays paused until Server_Reset runs.
            isSuccess = false;
            bro.Clear();
        }
    }
    /// <summary>
    /// Uses the potion chosen by the potion_Increase_Amount still stored from the last button
    /// press, if at least one is left: it plays the sound, heals, lowers the count, plays the heal
    /// particles and refreshes that counter. With none left, only the HP refresh and CheckZero run.
    /// </summary>
    public void Potion()
    {

        switch ((int)potion_Increase_Amount)
        {
            case 10:
                if (current_Blue_Potion >= 1)
                {
                    if (setting.SfxSetting() == 0)
                    {
                        potion_Sound.Play();
                    }
                    // Flat heal plus the character potion bonus. For example, red (80) with a
                    // bonus of 10 adds 90 HP. No cap is applied here.
                    player.playerHp += (potion_Increase_Amount + chr_Ablity_Potion_Plus);
                    current_Blue_Potion -= 1;
                    followPlayer.HealParticlePlay();
                    blue_potion_text.text = current_Blue_Potion.ToString();
                }
                break;
            case 40:
                if (current_Orange_Potion >= 1)
                {
                    if (setting.SfxSetting() == 0)
                    {
                        potion_Sound.Play();
                    }
                    player.playerHp += (potion_Increase_Amount + chr_Ablity_Potion_Plus);
                    current_Orange_Potion -= 1;
                    followPlayer.HealParticlePlay();
                    orange_potion_text.text = current_Orange_Potion.ToString();
                }
                break;
            case 80:
                if (current_Red_Potion >= 1)
                {
                    if (setting.SfxSetting() == 0)
                    {
                        potion_Sound.Play();
                    }
                    player.playerHp += (potion_Increase_Amount + chr_Ablity_Potion_Plus);
                    current_Red_Potion -= 1;
                    followPlayer.HealParticlePlay();
                    red_potion_text.text = current_Red_Potion.ToString();
                }
                break;
            case 1:
                if (current_Purple_Potion >= 1)
                {
                    if (setting.SfxSetting() == 0)
                    {
                        potion_Sound.Play();
                    }
                    // Purple heals half of max HP plus the bonus. For example, max 200 with a
                    // bonus of 10 adds 110.
                    player.playerHp += player.max_Player_Hp * 0.5f + chr_Ablity_Potion_Plus;
                    current_Purple_Potion -= 1;
                    followPlayer.HealParticlePlay();
                    purple_potion_text.text = current_Purple_Potion.ToString();
                }
                break;
            case 2:
                if (current_Rainbow_Potion >= 1)
                {
                    if (setting.SfxSetting() == 0)
                    {
                        potion_Sound.Play();
                    }
                    // Rainbow sets HP straight to max and ignores the potion bonus.
                    player.playerHp = player.max_Player_Hp;
                    current_Rainbow_Potion -= 1;
                    followPlayer.HealParticlePlay();
                    rainbow_potion_text.text = current_Rainbow_Potion.ToString();
                }
                break;
        }
        // The HP bar refresh and the grey-out check run even when no potion was used.
        player.UpdateHp();
        CheckZero();
    }
    /// <summary>
    /// Each potion button only stores its selector and starts the server save; the potion is used
    /// later in Potion, once the server answers.
    /// </summary>
    public void BluePotion()
    {
        potion_Increase_Amount = 10;
        Potion_End_Update();
    }

    public void OrangePotion()
    {
        potion_Increase_Amount = 40;
        Potion_End_Update();
    }

    public void RedPotion()
    {
        potion_Increase_Amount = 80;
        Potion_End_Update();
    }

    /// <summary>
    /// 1 and 2 are codes, not heal amounts; Potion treats them as a half heal and a full heal.
    /// </summary>
    public void PurplePotion()
    {
        potion_Increase_Amount = 1;
        Potion_End_Update();
    }

    public void RainbowPotion()
    {
        potion_Increase_Amount = 2;
        Potion_End_Update();
    }

    /// <summary>
    /// Greys out the text and icon of every potion whose count is 0. It never restores colour; only
    /// Tutuorial_Potion sets the blue potion back to white.
    /// </summary>
    public void CheckZero()
    {
        Color b = new Color(0.33f, 0.33f, 0.33f, 1);
        if (current_Blue_Potion == 0)
        {
            blue_potion_text.color = b;
            blue_potion_Image.color = b;
        }
        if (current_Orange_Potion == 0)
        {
            orange_potion_text.color = b;
            orange_potion_Image.color = b;
        }
        if (current_Red_Potion == 0)
        {
            red_potion_text.color = b;
            red_potion_Image.color = b;
        }
        if (current_Purple_Potion == 0)
        {
            purple_potion_text.color = b;
            purple_potion_Image.color = b;
        }
        if (current_Rainbow_Potion == 0)
        {
            rainbow_potion_text.color = b;
            rainbow_potion_Image.color = b;
        }
    }
    /// <summary>
    /// Adds the tutorial amount to the blue potions locally and restores their white colour;
    /// nothing is sent to the server here.
    /// </summary>
    public void Tutuorial_Potion()
    {
        current_Blue_Potion += tutorial_Potion;
        blue_potion_text.text = current_Blue_Potion.ToString();
        blue_potion_text.color = new Color(1, 1, 1, 1);
        blue_potion_Image.color = new Color(1, 1, 1, 1);
    }

    #endregion

    /// <summary>
    /// Full scene load, run from backendCallback when server_check_int is 0. It fetches the user,
    /// item, character, public and quest rows, fills in potions and HP, records one more attempt at
    /// this stage, and sets the starting floor and quest NPC. It then shows the best time, applies
    /// the character and raises damage by stage.
    /// </summary>
    public void Awake_Function()
    {
        // The quest row is read first so the stage switch below can decide whether the quest NPC
        // appears.
        quest_Achievements = Backend.GameInfo.GetPrivateContents("Quest_Achievements").GetReturnValuetoJSON();
        new_text.gameObject.SetActive(false);
        // This synchronous user lookup also serves as a connection check. On failure the load
        // stops before any row key or cached JSON is set.
        BackendReturnObject bro = Backend.BMember.GetUserInfo();
        if (!bro.IsSuccess())
        {
            // State 2 makes Server_Reset reload the scene instead of retrying this load.
            server_check_int = 2;
            Time.timeScale = 0;
            server_warnning.SetActive(true);
            Debug.Log("서버와 연결이 끊겼습니다.");
            Backend.BMember.LoginWithTheBackendToken();
            return;
        }
        // Only these five stages keep the user info JSON; in other stages userInfo_Json stays
        // unset.
        if (what_Stage == 3 || what_Stage == 6 || what_Stage == 9 || what_Stage == 11 || what_Stage == 12)
        {
            userInfo_Json = bro.GetReturnValuetoJSON();
        }
        //진행상황 Json, 인데이터 설정.
        #region Json 파일 설정.
        inDate3 = bro.GetReturnValuetoJSON()["row"]["inDate"].ToString();
        // The public table is queried by the user's own inDate, so publicTable_Json holds this
        // user's public row.
        publicTable_Json = Backend.GameInfo.GetPublicContentsByGamerIndate("Public_Info", inDate3).GetReturnValuetoJSON();



        character = Backend.GameInfo.GetPrivateContents("character").GetReturnValuetoJSON();
        item_Json = Backend.GameInfo.GetPrivateContents("item").GetReturnValuetoJSON();

        // Row keys kept for later writes; every update in this class targets these first rows.
        inDate = item_Json["rows"][0]["inDate"]["S"].ToString();
        inDate2 = character["rows"][0]["inDate"]["S"].ToString();
        #endregion

        #region 아이템읽기 and Max체력
        blue_potion_text.text = item_Json["rows"][0]["potion"][0]["blue_potion"]["N"].ToString();
        orange_potion_text.text = item_Json["rows"][0]["potion"][0]["orange_potion"]["N"].ToString();
        red_potion_text.text = item_Json["rows"][0]["potion"][0]["red_potion"]["N"].ToString();
        purple_potion_text.text = item_Json["rows"][0]["potion"][0]["purple_potion"]["N"].ToString();
        rainbow_potion_text.text = item_Json["rows"][0]["potion"][0]["rainbow_potion"]["N"].ToString();
        // The counts are parsed back from the labels just filled, so labels and counts start out
        // equal.
        current_Blue_Potion = int.Parse(blue_potion_text.text);
        current_Orange_Potion = int.Parse(orange_potion_text.text);
        current_Red_Potion = int.Parse(red_potion_text.text);
        current_Purple_Potion = int.Parse(purple_potion_text.text);
        current_Rainbow_Potion = int.Parse(rainbow_potion_text.text);

        // Run now so that empty potions are already grey when the stage starts.
        CheckZero();

        maxHp = item_Json["rows"][0]["hp"]["N"].ToString();
        // HP starts full: max HP, the slider range and current HP are all set from the same value
        // before the first UpdateHp.
        player.max_Player_Hp = float.Parse(maxHp);
        player.ui.hpSlider.maxValue = player.max_Player_Hp;
        player.playerHp = player.max_Player_Hp;
        player.UpdateHp();
        #endregion

        #region Page End 기록 불러오기(몇초컷하면 New Record?)
        // The stored stage is the highest unlocked one. When it is above this stage, the stage was
        // cleared before and the timer text is shown: stored 4 while playing 3 shows it, stored 3
        // while playing 3 does not.
        if (int.Parse(character["rows"][0]["stage"]["N"].ToString()) > what_Stage)
        {
            timer_Text.enabled = true;
        }

        public_inDate = publicTable_Json["rows"][0]["inDate"]["S"].ToString();
        #endregion

        #region 캐릭터 정보 불러오기 Set
        current_Chr = publicTable_Json["rows"][0]["current_character"]["N"].ToString();

        // All 28 counters are read so that the object written back below carries every stage, not
        // just this one.
        ObscuredInt stage_1_challenge_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_1_challenge_Count"]["N"].ToString());
        ObscuredInt stage_1_success_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_1_success_Count"]["N"].ToString());

        ObscuredInt stage_2_challenge_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_2_challenge_Count"]["N"].ToString());
        ObscuredInt stage_2_success_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_2_success_Count"]["N"].ToString());

        ObscuredInt stage_3_challenge_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_3_challenge_Count"]["N"].ToString());
        ObscuredInt stage_3_success_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_3_success_Count"]["N"].ToString());

        ObscuredInt stage_4_challenge_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_4_challenge_Count"]["N"].ToString());
        ObscuredInt stage_4_success_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_4_success_Count"]["N"].ToString());

        ObscuredInt stage_5_challenge_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_5_challenge_Count"]["N"].ToString());
        ObscuredInt stage_5_success_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_5_success_Count"]["N"].ToString());

        ObscuredInt stage_6_challenge_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_6_challenge_Count"]["N"].ToString());
        ObscuredInt stage_6_success_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_6_success_Count"]["N"].ToString());

        ObscuredInt stage_7_challenge_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_7_challenge_Count"]["N"].ToString());
        ObscuredInt stage_7_success_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_7_success_Count"]["N"].ToString());

        ObscuredInt stage_8_challenge_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_8_challenge_Count"]["N"].ToString());
        ObscuredInt stage_8_success_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_8_success_Count"]["N"].ToString());

        ObscuredInt stage_9_challenge_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_9_challenge_Count"]["N"].ToString());
        ObscuredInt stage_9_success_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_9_success_Count"]["N"].ToString());

        ObscuredInt stage_10_challenge_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_10_challenge_Count"]["N"].ToString());
        ObscuredInt stage_10_success_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_10_success_Count"]["N"].ToString());

        ObscuredInt stage_11_challenge_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_11_challenge_Count"]["N"].ToString());
        ObscuredInt stage_11_success_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_11_success_Count"]["N"].ToString());

        ObscuredInt stage_12_challenge_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_12_challenge_Count"]["N"].ToString());
        ObscuredInt stage_12_success_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_12_success_Count"]["N"].ToString());

        ObscuredInt stage_13_challenge_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_13_challenge_Count"]["N"].ToString());
        ObscuredInt stage_13_success_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_13_success_Count"]["N"].ToString());

        ObscuredInt stage_14_challenge_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_14_challenge_Count"]["N"].ToString());
        ObscuredInt stage_14_success_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_14_success_Count"]["N"].ToString());

        ObscuredString quest_text = String.Empty;
        // Adds one attempt at this stage and sets the floor the stage starts on: 1 for stage 1, 5
        // for stage 2, then 13 and steps of 8 up to 85 for stage 12. Stages 13 and 14 leave the
        // floor unchanged.
        switch ((int)what_Stage)
        {
            case 1:
                stage_1_challenge_Count += 1;
                player.myfloor_int = 1;
                break;
            case 2:
                stage_2_challenge_Count += 1;
                player.myfloor_int = 5;
                break;
            // Stages 3, 6, 9 and 11 show the quest NPC only when the quest state is "1", "3", "5"
            // and "7" respectively.
            case 3:
                stage_3_challenge_Count += 1;
                quest_text = quest_Achievements["rows"][0]["Quest_State"]["N"].ToString();
                if (quest_text == "1")
                {
                    quest_npc_object.SetActive(true);
                }
                player.myfloor_int = 13;
                break;
            case 4:
                stage_4_challenge_Count += 1;
                player.myfloor_int = 21;
                break;
            case 5:
                stage_5_challenge_Count += 1;
                player.myfloor_int = 29;
                break;
            case 6:
                stage_6_challenge_Count += 1;
                quest_text = quest_Achievements["rows"][0]["Quest_State"]["N"].ToString();
                if (quest_text == "3")
                {
                    quest_npc_object.SetActive(true);
                }
                player.myfloor_int = 37;
                break;
            case 7:
                stage_7_challenge_Count += 1;
                player.myfloor_int = 45;
                break;
            case 8:
                stage_8_challenge_Count += 1;
                player.myfloor_int = 53;
                break;
            case 9:
                stage_9_challenge_Count += 1;
                quest_text = quest_Achievements["rows"][0]["Quest_State"]["N"].ToString();
                if (quest_text == "5")
                {
                    quest_npc_object.SetActive(true);
                }
                player.myfloor_int = 61;
                break;
            case 10:
                stage_10_challenge_Count += 1;
                player.myfloor_int = 69;
                break;
            case 11:
                stage_11_challenge_Count += 1;
                quest_text = quest_Achievements["rows"][0]["Quest_State"]["N"].ToString();
                if (quest_text == "7")
                {
                    quest_npc_object.SetActive(true);
                }
                player.myfloor_int = 77;
                break;
            case 12:
                stage_12_challenge_Count += 1;
                player.myfloor_int = 85;
                break;
            case 13:
                stage_13_challenge_Count += 1;
                break;
            case 14:
                stage_14_challenge_Count += 1;
                break;
        }
        // Built at load and sent right away, so the attempt is counted even if the stage is never
        // finished.
        var stage_status_Update = new Dictionary<string, int>(){
            { "stage_1_challenge_Count" ,stage_1_challenge_Count },{ "stage_1_success_Count" ,stage_1_success_Count },
            { "stage_2_challenge_Count" ,stage_2_challenge_Count },{ "stage_2_success_Count" ,stage_2_success_Count },
            { "stage_3_challenge_Count" ,stage_3_challenge_Count },{ "stage_3_success_Count" ,stage_3_success_Count },
            { "stage_4_challenge_Count" ,stage_4_challenge_Count },{ "stage_4_success_Count" ,stage_4_success_Count },
            { "stage_5_challenge_Count" ,stage_5_challenge_Count },{ "stage_5_success_Count" ,stage_5_success_Count },
            { "stage_6_challenge_Count" ,stage_6_challenge_Count },{ "stage_6_success_Count" ,stage_6_success_Count },
            { "stage_7_challenge_Count" ,stage_7_challenge_Count },{ "stage_7_success_Count" ,stage_7_success_Count },
            { "stage_8_challenge_Count" ,stage_8_challenge_Count },{ "stage_8_success_Count" ,stage_8_success_Count },
            { "stage_9_challenge_Count" ,stage_9_challenge_Count },{ "stage_9_success_Count" ,stage_9_success_Count },
            { "stage_10_challenge_Count" ,stage_10_challenge_Count },{ "stage_10_success_Count" ,stage_10_success_Count },
            { "stage_11_challenge_Count" ,stage_11_challenge_Count },{ "stage_11_success_Count" ,stage_11_success_Count },
            { "stage_12_challenge_Count" ,stage_12_challenge_Count },{ "stage_12_success_Count" ,stage_12_success_Count },
            { "stage_13_challenge_Count" ,stage_13_challenge_Count },{ "stage_13_success_Count" ,stage_13_success_Count },
            { "stage_14_challenge_Count" ,stage_14_challenge_Count },{ "stage_14_success_Count" ,stage_14_success_Count }
        };

        var param = new Param();
        param.Add("challenge_success_count", stage_status_Update);
        Backend.GameInfo.Update("character", inDate2, param);
        #endregion
        // BestTimeSet runs before Chr_Change. With timeCheck still false, it only shows the stored
        // best time, and no coin bonus is computed yet.
        BestTimeSet();
        Chr_Change();
        // Damage rises by 3 per stage on top of the character's change. For example, stage 4 adds
        // 12.
        player.damage += (int)what_Stage*3;
    }

    #region 최고기록 보여주는 메서드
    /// <summary>
    /// Works in two passes. The first call, with timeCheck false, only formats the stored best
    /// time. Later calls roll the coin reward, compute the character coin bonus, show the clear
    /// time and, if it beats the record, show it as the best time with the new-record effect.
    /// </summary>
    public void BestTimeSet()
    {
        ObscuredString BestTime = String.Empty;
        if (timeCheck) //Timer를 통해 저장하는 기록
        {
            // Random.Range with ints excludes its upper bound, so each range runs from 500 + 50 ×
            // stage to 550 + 50 × stage inclusive. For example, stage 1 gives 550 to 600. Stage 5
            // starts at 751.
            switch (what_Stage)
            {
                case 1:
                    random = UnityEngine.Random.Range(550, 601);
                    break;
                case 2:
                    random = UnityEngine.Random.Range(600, 651);
                    break;
                case 3:
                    random = UnityEngine.Random.Range(650, 701);
                    break;
                case 4:
                    random = UnityEngine.Random.Range(700, 751);
                    break;
                case 5:
                    random = UnityEngine.Random.Range(751, 801);
                    break;
                case 6:
                    random = UnityEngine.Random.Range(800, 851);
                    break;
                case 7:
                    random = UnityEngine.Random.Range(850, 901);
                    break;
                case 8:
                    random = UnityEngine.Random.Range(900, 951);
                    break;
                case 9:
                    random = UnityEngine.Random.Range(950, 1001);
                    break;
                case 10:
                    random = UnityEngine.Random.Range(1000, 1051);
                    break;
                case 11:
                    random = UnityEngine.Random.Range(1050, 1101);
                    break;
                case 12:
                    random = UnityEngine.Random.Range(1100, 1151);
                    break;
                case 13:
                    random = UnityEngine.Random.Range(1150, 1201);
                    break;
                case 14:
                    random = UnityEngine.Random.Range(1200, 1251);
                    break;
            }
            // Only characters 10, 13, 14 and 15 get a coin bonus, scaled by level and shown by
            // Chr_Coin_Co. Any other character leaves chr_Ablity_Coin_Plus at its current value.
            ObscuredInt chr_Level_Num = 0;
            switch (current_Chr)
            {
                case "10":
                    chr_Level_Num = int.Parse(character["rows"][0]["character_Level"][0]["Merry_Level"]["N"].ToString());
                    // Merry gives 5% plus 5% per level. For example, reward 600 at level 2 gives
                    // 600 × 0.15 = 90.
                    chr_Ablity_Coin_Plus = Mathf.RoundToInt(random * (chr_Level_Num * 0.05f + 0.05f));
                    StartCoroutine(Chr_Coin_Co());
                    break;
                case "13":
                    chr_Level_Num = int.Parse(character["rows"][0]["character_Level"][0]["King_Level"]["N"].ToString());
                    // King, Queen and Princess give 30% plus 10% per level. For example, reward
                    // 600 at level 2 gives 600 × 0.5 = 300.
                    chr_Ablity_Coin_Plus = Mathf.RoundToInt(random * (chr_Level_Num * 0.1f + 0.3f));
                    StartCoroutine(Chr_Coin_Co());
                    break;
                case "14":
                    chr_Level_Num = int.Parse(character["rows"][0]["character_Level"][0]["Queen_Level"]["N"].ToString());
                    chr_Ablity_Coin_Plus = Mathf.RoundToInt(random * (chr_Level_Num * 0.1f + 0.3f));
                    StartCoroutine(Chr_Coin_Co());
                    break;
                case "15":
                    chr_Level_Num = int.Parse(character["rows"][0]["character_Level"][0]["Princess_Level"]["N"].ToString());
                    chr_Ablity_Coin_Plus = Mathf.RoundToInt(random * (chr_Level_Num * 0.1f + 0.3f));
                    StartCoroutine(Chr_Coin_Co());
                    break;
            }
        }
        else  //Timer를 통하지 않고 저장하는 기록
        {
            // Picks this stage's key in the public table; the switch after this branch sets the
            // same key again for both branches.
            switch (what_Stage)
            {
                case 1:
                    BestTime = "stage_one";
                    break;
                case 2:
                    BestTime = "stage_two";
                    break;
                case 3:
                    BestTime = "stage_three";
                    break;
                case 4:
                    BestTime = "stage_four";
                    break;
                case 5:
                    BestTime = "stage_five";
                    break;
                case 6:
                    BestTime = "stage_six";
                    break;
                case 7:
                    BestTime = "stage_seven";
                    break;
                case 8:
                    BestTime = "stage_eight";
                    break;
                case 9:
                    BestTime = "stage_nine";
                    break;
                case 10:
                    BestTime = "stage_ten";
                    break;
                case 11:
                    BestTime = "stage_eleven";
                    break;
                case 12:
                    BestTime = "stage_twelve";
                    break;
                case 13:
                    BestTime = "stage_thirteen";
                    break;
                case 14:
                    BestTime = "stage_fourteen";
                    break;

            }
        }

        switch (what_Stage)
        {
            case 1:
                BestTime = "stage_one";
                break;
            case 2:
                BestTime = "stage_two";
                break;
            case 3:
                BestTime = "stage_three";
                break;
            case 4:
                BestTime = "stage_four";
                break;
            case 5:
                BestTime = "stage_five";
                break;
            case 6:
                BestTime = "stage_six";
                break;
            case 7:
                BestTime = "stage_seven";
                break;
            case 8:
                BestTime = "stage_eight";
                break;
            case 9:
                BestTime = "stage_nine";
                break;
            case 10:
                BestTime = "stage_ten";
                break;
            case 11:
                BestTime = "stage_eleven";
                break;
            case 12:
                BestTime = "stage_twelve";
                break;
            case 13:
                BestTime = "stage_thirteen";
                break;
            case 14:
                BestTime = "stage_fourteen";
                break;

        }
        StringBuilder sb = new StringBuilder();
        // Stored best time in seconds. Lower is better, as the comparison further down shows.
        ObscuredFloat stage_best_time = float.Parse(publicTable_Json["rows"][0][BestTime]["N"].ToString());

        // Time말고 일반 기록으로 저장하는 놈들.
        if (!timeCheck)
        {
            // The time is shown as mm:ss:ff. Minutes are the whole seconds divided by 60 with
            // integer division, then come the remaining whole seconds, then the fraction as two
            // digits. For example, 125.37 gives 02, 05 and 37.
            ObscuredFloat stage_Best_Minute = (int)stage_best_time / 60;
            sb.Append("BEST ");
            sb.Append(String.Format("{0:00}", stage_Best_Minute));
            sb.Append(":");
            sb.Append(String.Format("{0:00}", (int)stage_best_time - (stage_Best_Minute * 60)));
            sb.Append(":");
            // The "#.00" format writes a fraction below 1 as ".37"; Substring(1) drops the dot.
            sb.Append(String.Format("{0:#.00}", stage_best_time - (int)stage_best_time).Substring(1));
            bestTime_Text.text = sb.ToString();
            sb.Remove(0, sb.Length);
        }
        else
        {
            // The clear time from timer.timeCount uses the same layout, without the BEST prefix.
            ObscuredFloat stage_Timer_Minute = (int)timer.timeCount / 60;
            sb.Append(String.Format("{0:00}", stage_Timer_Minute));
            sb.Append(":");
            sb.Append(String.Format("{0:00}", (int)timer.timeCount - (stage_Timer_Minute * 60)));
            sb.Append(":");
            sb.Append(String.Format("{0:#.00}", timer.timeCount - (int)timer.timeCount).Substring(1));
            clearTime_Text.text = sb.ToString();

            // A new record needs a clear time strictly below the stored best; equal times do not
            // count. The best text reuses the clear text just built.
            if (stage_best_time > timer.timeCount)
            {
                sb.Remove(0, sb.Length);
                sb.Append("BEST ");
                sb.Append(clearTime_Text.text);
                bestTime_Text.text = sb.ToString();
                //EndPage New Text
                new_text.gameObject.SetActive(false);
                StartCoroutine(NewText());
            }
            // Shows the rolled reward in the form "x 600".
            sb.Remove(0, sb.Length);
            sb.Append("x ");
            sb.Append(random);
            reward_Text.text = sb.ToString();
        }


        // From here on, every call takes the end-of-stage branch.
        timeCheck = true;
    }
    #endregion
    /// <summary>
    /// Shows the floor reward as myFloor × 30 + stage × 20. For example, floor 5 in stage 2 shows
    /// 190.
    /// </summary>
    public void Floor_Bonus()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("x ");
        sb.Append((player.myFloor * 30) + (what_Stage * 20));
        floor_reward_Text.text = sb.ToString();
    }
    /// <summary>
    /// Saves coins as the cached coin value plus myFloor × 40 + stage × 30. For example, floor 5 in
    /// stage 2 adds 260.
    /// </summary>
    public void Floor_Bonus_2()
    {
        var param = new Param();
        param.Add("coin", int.Parse(item_Json["rows"][0]["coin"]["N"].ToString()) + (player.myFloor * 40) + (what_Stage * 30));
        Backend.GameInfo.Update("item", inDate, param);
    }
    #region 보상 2배로 만드는 메소드
    /// <summary>
    /// Double reward: greys out both x2 buttons, marks the reward as taken, doubles random and logs
    /// the amounts before and after to Ad_Log.
    /// </summary>
    public void Ad_Coin_Reward_x2()
    {
        Color check_color = new Color(0.4941f, 0.4941f, 0.4941f);
        reward_x2_Text.color = check_color;
        reward_x2_Image.color = check_color;
        reward_x2_Text_2.color = check_color;
        reward_x2_Image_2.color = check_color;

        reward_check = true;
        var param = new Param();
        param.Add("What_Ad", "Ad_Coin_Reward_x2");
        // The old amount is logged before doubling. For example, Previous_Reward 600 is followed
        // by After_Reward 1200.
        param.Add("Previous_Reward", random);
        random *= 2;
        // Started after the doubling; the coroutine halves random again to get the old amount for
        // its count-up.
        StartCoroutine(Ad_Coin_Reward_x2_Effect());
        param.Add("After_Reward", random);
        // The callback is empty, so the log is sent without waiting for or checking its result.
        Backend.GameInfo.InsertLog("Ad_Log", param, callback =>
        {

        });
    }
    #endregion
    /// <summary>
    /// Logs a revival ad to Ad_Log; the result is not checked.
    /// </summary>
    public void Save_Server_Log()
    {
        var param = new Param();
        param.Add("What_Ad", "Revival");
        Backend.GameInfo.InsertLog("Ad_Log", param, callback =>
        {

        });
    }
    /// <summary>
    /// Count-up effect. It starts at half of the doubled reward and adds 10% of that half in 9
    /// steps of 0.05 s while the text pulses, then shows the exact doubled value. For example, 1200
    /// counts 660, 720 … 1140, then shows 1200.
    /// </summary>
    IEnumerator Ad_Coin_Reward_x2_Effect()
    {
        ObscuredInt random_co = random / 2;
        ObscuredInt nanugi = random_co;
        for (int i = 0; i < 9; i++)
        {
            // Five steps grow the text by 0.13 and four shrink it, so it ends one step larger
            // before the fixed scale after the loop replaces it.
            if (i < 5)
            {
                reward_Text.gameObject.transform.localScale = new Vector3(reward_Text.gameObject.transform.localScale.x + 0.13f, reward_Text.gameObject.transform.localScale.y + 0.13f, reward_Text.gameObject.transform.localScale.z + 0.13f);
            }
            else
            {
                reward_Text.gameObject.transform.localScale = new Vector3(reward_Text.gameObject.transform.localScale.x - 0.13f, reward_Text.gameObject.transform.localScale.y - 0.13f, reward_Text.gameObject.transform.localScale.z - 0.13f);
            }
            // Nine steps of 10% reach 190% of the old amount, one step short of double; the lines
            // after the loop show the real total.
            random_co += Mathf.RoundToInt(nanugi * 0.1f);
            sb.Remove(0, sb.Length);
            sb.Append("x ");
            sb.Append(random_co);
            reward_Text.text = sb.ToString();
            yield return YieldInstructionCache.WaitForSeconds(0.05f);
        }
        reward_Text.gameObject.transform.localScale = new Vector3(10.61678f, 10.09151f, 9.829938f);
        sb.Remove(0, sb.Length);
        sb.Append("x ");
        sb.Append(random);
        reward_Text.text = sb.ToString();
        yield return null;
    }
    #region 서버 연결 확인하는 부분
    /// <summary>
    /// Unity entry point. It initializes the Backend SDK with backendCallback as its completion, or
    /// calls backendCallback directly when the SDK is already initialized, so the load always
    /// passes through backendCallback.
    /// </summary>
    void Awake()
    {
        if (!Backend.IsInitialized)
        {
            Backend.Initialize(backendCallback);
        }
        else
        {
            backendCallback();
        }
    }

    public void backendCallback() //서버 연결 확인 하지 못했을 때 나오는 Info 문
    {
        if (Backend.IsInitialized)
        {
            // 0 runs the full load, 1 resends the pending potion save after Server_Reset, and 2
            // does nothing here.
            switch (server_check_int)
            {
                case 0:
                    Awake_Function();
                    break;
                case 1:
                    Potion_End_Update();
                    Debug.Log("Dsa");
                    break;
            }
        }
        else
        {
            // Marks the load as failed so that Server_Reset reloads the scene.
            server_check_int = 2;
            Time.timeScale = 0;
            server_warnning.SetActive(true);
            Debug.Log("서버와 연결이 끊겼습니다.");

        }
    }
    /// <summary>
    /// Retry from the server warning: unpauses and logs in again with the stored token. After a
    /// failed load (state 2), it reloads the scene for stages 1 to 6 and goes to the main scene
    /// otherwise. In other states it re-runs initialization, so backendCallback resumes from
    /// server_check_int.
    /// </summary>
    public void Server_Reset()
    {
        Time.timeScale = 1;
        Backend.BMember.LoginWithTheBackendToken();
        ObscuredBool check = false;
        if (server_check_int != 2)
        {
            Backend.Initialize(backendCallback);
        }
        else
        {
            // Only stages 1 to 6 reload themselves here; for any other stage, check stays false
            // and the player goes to the main scene.
            switch (what_Stage)
            {
                case 1:
                    check = true;
                    player.ui.gameManager.MoveStage1Scene();
                    break;
                case 2:
                    check = true;
                    player.ui.gameManager.MoveStage2Scene();
                    break;
                case 3:
                    check = true;
                    player.ui.gameManager.MoveStage3Scene();
                    break;
                case 4:
                    check = true;
                    player.ui.gameManager.MoveStage4Scene();
                    break;
                case 5:
                    check = true;
                    player.ui.gameManager.MoveStage5Scene();
                    break;
                case 6:
                    check = true;
                    player.ui.gameManager.MoveStage6Scene();
                    break;
            }
            if (!check)
            {
                player.ui.gameManager.MoveMainScene();
            }
        }
    }
    #endregion

    #region 캐릭터 체인지 Image 그리고 체력 추가 변경.
    /// <summary>
    /// Activates the selected character's model, points player.rendererColor at its Renderer and
    /// applies level-based stats. Only one case runs, so the other models stay as they were.
    /// </summary>
    void Chr_Change()
    {
        switch (current_Chr)
        {
            // chr_Level_Num is declared in this first case but is in scope for the whole switch,
            // which is why later cases assign it without a type.
            case "0":
                black_knight.SetActive(true);
                player.rendererColor = black_knight.GetComponent<Renderer>();
                ObscuredInt chr_Level_Num = int.Parse(character["rows"][0]["character_Level"][0]["Black_knight_Level"]["N"].ToString());
                // Super armor is 9 + level here, so level 3 gives 12; King, Queen and Princess use
                // 14 + 2 × level.
                player.super_Armor_Probability = 9 + chr_Level_Num;
                // Damage is lowered by 2 + 2 × level, so level 3 subtracts 8. Awake_Function adds
                // 3 × stage to damage after this runs.
                player.damage -= 2 + (chr_Level_Num * 2);
                break;
            case "1":
                white_knight.SetActive(true);
                player.rendererColor = white_knight.GetComponent<Renderer>();
                chr_Level_Num = int.Parse(character["rows"][0]["character_Level"][0]["White_knight_Level"]["N"].ToString());
                player.super_Armor_Probability = 9 + chr_Level_Num;
                player.bonus_hp += 2 + (chr_Level_Num * 2);
                break;
            case "2":
                king_knight.SetActive(true);
                player.rendererColor = king_knight.GetComponent<Renderer>();
                chr_Level_Num = int.Parse(character["rows"][0]["character_Level"][0]["King's_knight_Level"]["N"].ToString());
                player.damage -= 2 + (chr_Level_Num * 2);
                break;
            case "3":
                king_women_knigh.SetActive(true);
                player.rendererColor = king_women_knigh.GetComponent<Renderer>();
                chr_Level_Num = int.Parse(character["rows"][0]["character_Level"][0]["King's_women_knight_Level"]["N"].ToString());
                player.bonus_hp += 2 + (chr_Level_Num * 2);
                break;
            case "4":
                king_Sentry.SetActive(true);
                player.rendererColor = king_Sentry.GetComponent<Renderer>();
                chr_Level_Num = int.Parse(character["rows"][0]["character_Level"][0]["King's_Sentry_Level"]["N"].ToString());
                // This potion bonus is added to flat and half heals in Potion. For example, level
                // 3 adds 8 here.
                chr_Ablity_Potion_Plus += 5 + chr_Level_Num;
                break;
            case "5":
                skeleton_king.SetActive(true);
                player.rendererColor = skeleton_king.GetComponent<Renderer>();
                chr_Level_Num = int.Parse(character["rows"][0]["character_Level"][0]["Skeleton_king_Level"]["N"].ToString());
                player.super_Armor_Probability = 9 + chr_Level_Num;
                chr_Ablity_Potion_Plus += 8 + (chr_Level_Num * 2);
                break;
            case "6":
                skeleton_knight.SetActive(true);
                player.rendererColor = skeleton_knight.GetComponent<Renderer>();
                chr_Level_Num = int.Parse(character["rows"][0]["character_Level"][0]["Skeleton_knight_Level"]["N"].ToString());
                chr_Ablity_Potion_Plus += 8 + (chr_Level_Num * 2);
                break;
            case "7":
                skeleton_Sentry.SetActive(true);
                player.rendererColor = skeleton_Sentry.GetComponent<Renderer>();
                chr_Level_Num = int.Parse(character["rows"][0]["character_Level"][0]["Skeleton_Sentry_Level"]["N"].ToString());
                chr_Ablity_Potion_Plus += 8 + (chr_Level_Num * 2);
                break;
            case "8":
                grand.SetActive(true);
                player.rendererColor = grand.GetComponent<Renderer>();
                chr_Level_Num = int.Parse(character["rows"][0]["character_Level"][0]["Grand_Level"]["N"].ToString());
                chr_Ablity_Potion_Plus += 5 + chr_Level_Num;
                break;
            case "9":
                skeleton.SetActive(true);
                player.rendererColor = skeleton.GetComponent<Renderer>();
                chr_Level_Num = int.Parse(character["rows"][0]["character_Level"][0]["Skeleton_Level"]["N"].ToString());
                chr_Ablity_Potion_Plus += 5 + chr_Level_Num;
                break;
            // No level is read for Merry here; that level is used only for the coin bonus in
            // BestTimeSet.
            case "10":
                merry.SetActive(true);
                player.rendererColor = merry.GetComponent<Renderer>();
                break;
            case "11":
                duver.SetActive(true);
                player.rendererColor = duver.GetComponent<Renderer>();
                chr_Level_Num = int.Parse(character["rows"][0]["character_Level"][0]["Duver_Level"]["N"].ToString());
                player.damage -= 2 + chr_Level_Num;
                break;
            case "12":
                durabel.SetActive(true);
                player.rendererColor = durabel.GetComponent<Renderer>();
                chr_Level_Num = int.Parse(character["rows"][0]["character_Level"][0]["Durabel_Level"]["N"].ToString());
                player.damage -= 2 + chr_Level_Num;
                break;
            case "13":
                king.SetActive(true);
                player.rendererColor = king.GetComponent<Renderer>();
                chr_Level_Num = int.Parse(character["rows"][0]["character_Level"][0]["King_Level"]["N"].ToString());
                // 14 + 2 × level: level 3 gives 20.
                player.super_Armor_Probability = 14 + chr_Level_Num * 2;
                player.damage -= 2 + chr_Level_Num * 2;
                break;
            case "14":
                queen.SetActive(true);
                player.rendererColor = queen.GetComponent<Renderer>();
                chr_Level_Num = int.Parse(character["rows"][0]["character_Level"][0]["Queen_Level"]["N"].ToString());
                player.super_Armor_Probability = 14 + chr_Level_Num * 2;
                player.damage -= 8 + chr_Level_Num * 2;
                break;
            case "15":
                princess.SetActive(true);
                player.rendererColor = princess.GetComponent<Renderer>();
                chr_Level_Num = int.Parse(character["rows"][0]["character_Level"][0]["Princess_Level"]["N"].ToString());
                player.super_Armor_Probability = 14 + chr_Level_Num * 2;
                player.damage -= 8 + chr_Level_Num * 2;
                break;
        }
    }
    #endregion
    #region 포션사용 즉시 서버에 저장
    /// <summary>
    /// First half of using a potion. If the player's HP is not exactly 0, it starts the
    /// three-second timeout, marks a save as pending and sends the counts with the chosen potion
    /// lowered by one. Nothing local changes until Update handles the callback.
    /// </summary>
    public void Potion_End_Update()
    {
        if (player.playerHp != 0)
        {
            StartCoroutine("CheckPo");
            // State 1 lets Server_Reset resend this save through backendCallback.
            server_check_int = 1;
            ObscuredInt blue = 0, orange = 0, red = 0, purple = 0, rainbow = 0;
            // One is subtracted only when a potion of this type is left; otherwise the current
            // counts are sent unchanged, so a blue count of 0 stays 0.
            switch ((int)potion_Increase_Amount)
            {
                case 10:
                    if (current_Blue_Potion >= 1)
                    {
                        blue = 1;
                    }
                    break;
                case 40:
                    if (current_Orange_Potion >= 1)
                    {
                        orange = 1;
                    }
                    break;
                case 80:
                    if (current_Red_Potion >= 1)
                    {
                        red = 1;
                    }
                    break;
                case 1:
                    if (current_Purple_Potion >= 1)
                    {
                        purple = 1;
                    }
                    break;
                case 2:
                    if (current_Rainbow_Potion >= 1)
                    {
                        rainbow = 1;
                    }
                    break;
            }
            // All five counts are sent together, so the potion entry on the server mirrors the
            // local counts minus the one being used.
            var potion_Update = new Dictionary<string, int>(){
                    { "blue_potion" ,current_Blue_Potion-blue },{ "orange_potion" ,current_Orange_Potion-orange },
                    { "red_potion" ,current_Red_Potion-red },{ "purple_potion" ,current_Purple_Potion-purple },
                    { "rainbow_potion" ,current_Rainbow_Potion-rainbow }
            };
            Param param = new Param();
            param.Add("potion", potion_Update);
            // The callback only stores the result and raises isSuccess; the heal happens in
            // Update.
            Backend.GameInfo.Update("item", inDate, param, callback =>
            {
                isSuccess = true;
                bro = callback;
            });
        }
    }
    /// <summary>
    /// Timeout watch for a potion save. It snapshots the chosen count, waits 3 s and, if the count
    /// has not dropped because Potion has not run, pauses the game and shows the server warning.
    /// Update stops it by name on success.
    /// </summary>
    IEnumerator CheckPo()
    {
        yield return null;
        switch ((int)potion_Increase_Amount)
        {
            case 10:
                // With no potion of this type left, nothing is watched and the coroutine ends.
                if (current_Blue_Potion >= 1)
                {
                    ObscuredInt check_Blue_Potion = current_Blue_Potion;
                    yield return YieldInstructionCache.WaitForSeconds(3);
                    {
                        // An unchanged count means no successful answer was handled within the
                        // wait.
                        if (check_Blue_Potion == current_Blue_Potion)
                        {
                            Time.timeScale = 0;
                            server_warnning.SetActive(true);
                        }
                    }
                }
                break;
            case 40:

                if (current_Orange_Potion >= 1)
                {
                    ObscuredInt check_Orange_Potion = current_Orange_Potion;
                    yield return YieldInstructionCache.WaitForSeconds(3);
                    {
                        if (check_Orange_Potion == current_Orange_Potion)
                        {
                            Time.timeScale = 0;
                            server_warnning.SetActive(true);
                        }
                    }
                }
                break;
            case 80:

                if (current_Red_Potion >= 1)
                {
                    ObscuredInt checkt_Red_Potion = current_Red_Potion;
                    yield return YieldInstructionCache.WaitForSeconds(3);
                    {
                        if (checkt_Red_Potion == current_Red_Potion)
                        {
                            Time.timeScale = 0;
                            server_warnning.SetActive(true);
                        }
                    }
                }
                break;
            case 1:
                if (current_Purple_Potion >= 1)
                {
                    ObscuredInt check_Purple_Potion = current_Purple_Potion;
                    yield return YieldInstructionCache.WaitForSeconds(3);
                    {
                        if (check_Purple_Potion == current_Purple_Potion)
                        {
                            Time.timeScale = 0;
                            server_warnning.SetActive(true);
                        }
                    }
                }
                break;
            case 2:
                if (current_Rainbow_Potion >= 1)
                {
                    ObscuredInt check_Rainbow_Potion = current_Rainbow_Potion;
                    yield return YieldInstructionCache.WaitForSeconds(3);
                    {
                        if (check_Rainbow_Potion == current_Rainbow_Potion)
                        {
                            Time.timeScale = 0;
                            server_warnning.SetActive(true);
                        }
                    }
                }
                break;
        }
    }
    #endregion

    #region 재화2배 선택했을때 최초 재화 20차감.
    /// <summary>
    /// Pays 20 gems for the double-currency choice. It needs at least 20 in the cached item row
    /// (more than 19); otherwise it shows the gem warning.
    /// </summary>
    public void GameSave_Gem()
    {
        ObscuredInt current_gem = int.Parse(item_Json["rows"][0]["gem"]["N"].ToString());
        if (current_gem > 19)
        {

            Save_Gem(current_gem);
        }
        else
        {
            gem_warnning.SetActive(true);
        }
    }
    /// <summary>
    /// Walks the item rows. For each row without a Remove_Ad key, it writes the cached gems minus
    /// 20 to the row at inDate and calls save.GameSave when the write succeeds. A row that has the
    /// key gets no deduction.
    /// </summary>
    public void Save_Gem(ObscuredInt current_gem)
    {
        for (int i = 0; i < item_Json["rows"].Count; i++)
        {

            if (!item_Json["rows"][i].Keys.Contains("Remove_Ad"))
            {
                Param param = new Param();
                param.Add("gem", current_gem - 20);
                // Synchronous update; its result decides whether the game save runs.
                BackendReturnObject bro3 = Backend.GameInfo.Update("item", inDate, param);
                if (bro3.IsSuccess())
                {
                    save.GameSave();
                }
                else
                {
                    Debug.Log("인터넷연결안됨.");
                }
            }
        }
    }
    /// <summary>
    /// Replay. For each item row without Unlimited_Map, it lowers the cached map count by one on
    /// the server, then loads the current stage scene again.
    /// </summary>
    public void Again()
    {
        for (int i = 0; i < item_Json["rows"].Count; i++)
        {
            if (!item_Json["rows"][i].Keys.Contains("Unlimited_Map"))
            {
                Param param = new Param();
                // Reads map from row 0 and writes to inDate, so the value sent is always the
                // cached map minus 1 (5 becomes 4) however often this runs within the scene.
                param.Add("map", int.Parse(item_Json["rows"][0]["map"]["N"].ToString()) - 1);
                Backend.GameInfo.Update("item", inDate, param, callback =>
                {

                });
            }
                // The scene switch sits inside the row loop, so it runs once per row; only stages
                // 1 to 12 have a scene here.
                switch (what_Stage)
                {
                    case 1:
                        GameManager.gameManager.MoveStage1Scene();
                        break;
                    case 2:
                        GameManager.gameManager.MoveStage2Scene();
                        break;
                    case 3:
                        GameManager.gameManager.MoveStage3Scene();
                        break;
                    case 4:
                        GameManager.gameManager.MoveStage4Scene();
                        break;
                    case 5:
                        GameManager.gameManager.MoveStage5Scene();
                        break;
                    case 6:
                        GameManager.gameManager.MoveStage6Scene();
                        break;
                    case 7:
                        GameManager.gameManager.MoveStage7Scene();
                        break;
                    case 8:
                        GameManager.gameManager.MoveStage8Scene();
                        break;
                    case 9:
                        GameManager.gameManager.MoveStage9Scene();
                        break;
                    case 10:
                        GameManager.gameManager.MoveStage10Scene();
                        break;
                    case 11:
                        GameManager.gameManager.MoveStage11Scene();
                        break;
                    case 12:
                        GameManager.gameManager.MoveStage12Scene();
                        break;
                }
        }
    }
    #endregion

    #region 게임 완료시 업데이트
    /// <summary>
    /// Saves a cleared stage. It adds a success and an attempt for this stage, replaces the best
    /// time if it was beaten, unlocks the next stage when this was the highest one, and adds the
    /// reward plus the character coin bonus to the cached coins.
    /// </summary>
    public void Stage_End_Update()
    {
        // The counts come from the copy loaded before Awake_Function added this run's attempt. The
        // +1 below therefore writes the same attempt count that was sent at start, not a second
        // attempt, while the success count rises by one.
        ObscuredInt stage_1_challenge_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_1_challenge_Count"]["N"].ToString());
        ObscuredInt stage_1_success_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_1_success_Count"]["N"].ToString());

        ObscuredInt stage_2_challenge_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_2_challenge_Count"]["N"].ToString());
        ObscuredInt stage_2_success_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_2_success_Count"]["N"].ToString());

        ObscuredInt stage_3_challenge_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_3_challenge_Count"]["N"].ToString());
        ObscuredInt stage_3_success_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_3_success_Count"]["N"].ToString());

        ObscuredInt stage_4_challenge_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_4_challenge_Count"]["N"].ToString());
        ObscuredInt stage_4_success_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_4_success_Count"]["N"].ToString());

        ObscuredInt stage_5_challenge_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_5_challenge_Count"]["N"].ToString());
        ObscuredInt stage_5_success_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_5_success_Count"]["N"].ToString());

        ObscuredInt stage_6_challenge_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_6_challenge_Count"]["N"].ToString());
        ObscuredInt stage_6_success_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_6_success_Count"]["N"].ToString());

        ObscuredInt stage_7_challenge_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_7_challenge_Count"]["N"].ToString());
        ObscuredInt stage_7_success_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_7_success_Count"]["N"].ToString());

        ObscuredInt stage_8_challenge_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_8_challenge_Count"]["N"].ToString());
        ObscuredInt stage_8_success_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_8_success_Count"]["N"].ToString());

        ObscuredInt stage_9_challenge_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_9_challenge_Count"]["N"].ToString());
        ObscuredInt stage_9_success_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_9_success_Count"]["N"].ToString());

        ObscuredInt stage_10_challenge_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_10_challenge_Count"]["N"].ToString());
        ObscuredInt stage_10_success_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_10_success_Count"]["N"].ToString());

        ObscuredInt stage_11_challenge_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_11_challenge_Count"]["N"].ToString());
        ObscuredInt stage_11_success_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_11_success_Count"]["N"].ToString());

        ObscuredInt stage_12_challenge_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_12_challenge_Count"]["N"].ToString());
        ObscuredInt stage_12_success_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_12_success_Count"]["N"].ToString());

        ObscuredInt stage_13_challenge_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_13_challenge_Count"]["N"].ToString());
        ObscuredInt stage_13_success_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_13_success_Count"]["N"].ToString());

        ObscuredInt stage_14_challenge_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_14_challenge_Count"]["N"].ToString());
        ObscuredInt stage_14_success_Count = int.Parse(character["rows"][0]["challenge_success_count"][0]["stage_14_success_Count"]["N"].ToString());

        ObscuredString stage = String.Empty;
        switch ((int)what_Stage)
        {
            case 1:
                stage = "stage_one";
                stage_1_success_Count += 1;
                stage_1_challenge_Count += 1;
                break;
            case 2:
                stage = "stage_two";
                stage_2_success_Count += 1;
                stage_2_challenge_Count += 1;
                break;
            case 3:
                stage = "stage_three";
                stage_3_success_Count += 1;
                stage_3_challenge_Count += 1;
                break;
            case 4:
                stage = "stage_four";
                stage_4_success_Count += 1;
                stage_4_challenge_Count += 1;
                break;
            case 5:
                stage = "stage_five";
                stage_5_success_Count += 1;
                stage_5_challenge_Count += 1;
                break;
            case 6:
                stage = "stage_six";
                stage_6_success_Count += 1;
                stage_6_challenge_Count += 1;
                break;
            case 7:
                stage = "stage_seven";
                stage_7_success_Count += 1;
                stage_7_challenge_Count += 1;
                break;
            case 8:
                stage = "stage_eight";
                stage_8_success_Count += 1;
                stage_8_challenge_Count += 1;
                break;
            case 9:
                stage = "stage_nine";
                stage_9_success_Count += 1;
                stage_9_challenge_Count += 1;
                break;
            case 10:
                stage = "stage_ten";
                stage_10_success_Count += 1;
                stage_10_challenge_Count += 1;
                break;
            case 11:
                stage = "stage_eleven";
                stage_11_success_Count += 1;
                stage_11_challenge_Count += 1;
                break;
            case 12:
                stage = "stage_twelve";
                stage_12_success_Count += 1;
                stage_12_challenge_Count += 1;
                break;
            case 13:
                stage = "stage_thirteen";
                stage_13_success_Count += 1;
                stage_13_challenge_Count += 1;
                break;
            case 14:
                stage = "stage_fourteen";
                stage_14_success_Count += 1;
                stage_14_challenge_Count += 1;
                break;
        }
        // Stored best time for this stage. The update is sent only when the timer beat it: stored
        // 130.2 and timer 125.4 writes 125.4.
        ObscuredFloat check_stage_record = float.Parse(publicTable_Json["rows"][0][stage]["N"].ToString());
        if (check_stage_record > timer.timeCount)
        {
            Param param = new Param();
            param.Add(stage, (double)timer.timeCount);
            Backend.GameInfo.Update("Public_Info", public_inDate, param);

        }
        // The whole counter set is sent again, in the same shape as at load.
        var stage_status_Update = new Dictionary<string, int>(){
            { "stage_1_challenge_Count" ,stage_1_challenge_Count },{ "stage_1_success_Count" ,stage_1_success_Count },
            { "stage_2_challenge_Count" ,stage_2_challenge_Count },{ "stage_2_success_Count" ,stage_2_success_Count },
            { "stage_3_challenge_Count" ,stage_3_challenge_Count },{ "stage_3_success_Count" ,stage_3_success_Count },
            { "stage_4_challenge_Count" ,stage_4_challenge_Count },{ "stage_4_success_Count" ,stage_4_success_Count },
            { "stage_5_challenge_Count" ,stage_5_challenge_Count },{ "stage_5_success_Count" ,stage_5_success_Count },
            { "stage_6_challenge_Count" ,stage_6_challenge_Count },{ "stage_6_success_Count" ,stage_6_success_Count },
            { "stage_7_challenge_Count" ,stage_7_challenge_Count },{ "stage_7_success_Count" ,stage_7_success_Count },
            { "stage_8_challenge_Count" ,stage_8_challenge_Count },{ "stage_8_success_Count" ,stage_8_success_Count },
            { "stage_9_challenge_Count" ,stage_9_challenge_Count },{ "stage_9_success_Count" ,stage_9_success_Count },
            { "stage_10_challenge_Count" ,stage_10_challenge_Count },{ "stage_10_success_Count" ,stage_10_success_Count },
            { "stage_11_challenge_Count" ,stage_11_challenge_Count },{ "stage_11_success_Count" ,stage_11_success_Count },
            { "stage_12_challenge_Count" ,stage_12_challenge_Count },{ "stage_12_success_Count" ,stage_12_success_Count },
            { "stage_13_challenge_Count" ,stage_13_challenge_Count },{ "stage_13_success_Count" ,stage_13_success_Count },
            { "stage_14_challenge_Count" ,stage_14_challenge_Count },{ "stage_14_success_Count" ,stage_14_success_Count }
        };
        Param param2 = new Param();
        // The stored stage is the highest unlocked one. Clearing it or a later stage unlocks
        // what_Stage + 1: stored 3 and clearing 3 writes 4, while clearing 2 leaves it unchanged.
        if (int.Parse(character["rows"][0]["stage"]["N"].ToString()) <= what_Stage)
        {
            param2.Add("stage", what_Stage + 1);
        }
        param2.Add("challenge_success_count", stage_status_Update);
        Backend.GameInfo.Update("character", inDate2, param2);
        Param param3 = new Param();
        // Coins are the cached value plus random and chr_Ablity_Coin_Plus, so the reward has to be
        // rolled by BestTimeSet's end pass first. For example, 1000 + 600 + 90 = 1690.
        param3.Add("coin", int.Parse(item_Json["rows"][0]["coin"]["N"].ToString()) + random + chr_Ablity_Coin_Plus);
        Backend.GameInfo.Update("item", inDate, param3);
    }

    #endregion
}
