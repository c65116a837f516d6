/*
 * Drives the hero screen: showing one of sixteen heroes with its level, card count and ability
 * text, levelling it up with cards, making it the player's hero, and opening hero or bundle cards
 * in the shop. Awake reads the user's rows from the backend, and Start shows the stored hero.
 * Start, Arrow and Level_Up select through per-hero methods that swap the visible model, copy
 * level and count from mainServer_Chr and call Chr_Detail. Shop methods move current_Card into a
 * purchase view through Set_Panrent3, and Set_Panrent2 returns it to its list slot by card_index,
 * so it must run before card_index changes.
 */
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Purchasing;
using CodeStage.AntiCheat.ObscuredTypes;
using BackEnd;
using LitJson;

public class Main_Server_Chr_Select : MonoBehaviour
{
    /// <summary>
    /// The sixteen hero models, in the order card_index 0 to 15 uses in Start, Arrow and Level_Up.
    /// A per-hero method deactivates the model held in current_Chr before activating its own.
    /// </summary>
    [HideInInspector] public GameObject black_knight;
    [HideInInspector] public GameObject white_knight;
    [HideInInspector] public GameObject king_knight;
    [HideInInspector] public GameObject king_women_knigh;
    [HideInInspector] public GameObject king_Sentry;
    [HideInInspector] public GameObject skeleton_king;
    [HideInInspector] public GameObject skeleton_knight;
    [HideInInspector] public GameObject skeleton_Sentry;
    [HideInInspector] public GameObject grand;
    [HideInInspector] public GameObject skeleton;
    [HideInInspector] public GameObject merry;
    [HideInInspector] public GameObject duver;
    [HideInInspector] public GameObject durabel;
    [HideInInspector] public GameObject king;
    [HideInInspector] public GameObject queen;
    [HideInInspector] public GameObject princess;
    /// <summary>
    /// The model now on screen. Each per-hero method calls SetActive on it before anything else, so
    /// it has to hold a model from the start; Awake sets it to king_knight for that reason.
    /// </summary>
    [HideInInspector] public GameObject current_Chr;
    /// <summary>
    /// The hero taken as the player's own. Save_Current_Chr sets it from current_Chr on its first
    /// call, and Chr_Change sets it whenever an owned hero is confirmed.
    /// </summary>
    public GameObject save_current_Chr;
    [HideInInspector] public MainServer_Stage mainServer_Stage;
    /// <summary>
    /// Key of the user's row from GetUserInfo; Awake uses it to find the user's Public_Info row.
    /// </summary>
    ObscuredString inDate;
    /// <summary>
    /// Key of the user's Public_Info row, read in Awake. Chr_Change writes the chosen hero index
    /// into this row.
    /// </summary>
    ObscuredString public_inDate;
    /// <summary>
    /// True from Awake until the first Save_Current_Chr call, which is the only call that copies
    /// current_Chr into save_current_Chr.
    /// </summary>
    public ObscuredBool frist_Check;
    [HideInInspector] public GameObject content_Parent;
    [HideInInspector] public GameObject content_Parent2;
    [HideInInspector] public GameObject card_Parent;
    /// <summary>
    /// The card object that Set_Panrent, Set_Panrent2 and Set_Panrent3 move between the list, the
    /// detail spot and the purchase view. It stays null until a per-hero or shop method sets it,
    /// and Set_Panrent2 skips its card work while it is null.
    /// </summary>
    [HideInInspector] public GameObject current_Card;
    /// <summary>
    /// Bundle cards opened from the shop. Their card_index values are negative: set1_Card -1,
    /// set2_Card -2, random_Card -3, random_Card2 -4.
    /// </summary>
    [HideInInspector] public GameObject random_Card;
    [HideInInspector] public GameObject random_Card2;
    [HideInInspector] public GameObject set1_Card;
    [HideInInspector] public GameObject set2_Card;
    [HideInInspector] public GameObject black_knight_Card;
    [HideInInspector] public GameObject white_knight_Card;
    [HideInInspector] public GameObject king_knight_Card;
    [HideInInspector] public GameObject king_women_knigh_Card;
    [HideInInspector] public GameObject king_Sentry_Card;
    [HideInInspector] public GameObject skeleton_king_Card;
    [HideInInspector] public GameObject skeleton_knight_Card;
    [HideInInspector] public GameObject skeleton_Sentry_Card;
    [HideInInspector] public GameObject grand_Card;
    [HideInInspector] public GameObject skeleton_Card;
    [HideInInspector] public GameObject merry_Card;
    [HideInInspector] public GameObject duver_Card;
    [HideInInspector] public GameObject durabel_Card;
    [HideInInspector] public GameObject king_Card;
    [HideInInspector] public GameObject queen_Card;
    [HideInInspector] public GameObject princess_Card;
    /// <summary>
    /// 0 to 15 selects a hero in the switch statements below; -1 to -4 marks a bundle opened by a
    /// shop method. Set_Panrent2 also uses it as the card's sibling index in its list.
    /// </summary>
    public ObscuredInt card_index;
    /// <summary>
    /// Direction for Arrow, set by Previous_Arrow or Next_Arrow right before they call it.
    /// </summary>
    ObscuredBool isPrevious;
    [HideInInspector] public MainServer_Chr mainServer_Chr;
    [HideInInspector] public MainServer mainServer;
    [HideInInspector] public Setting setting;
    [HideInInspector] public MainSound mainSound;
    [HideInInspector] public Animator animator;
    [HideInInspector] public Text level_Text;
    public Text chr_Change_Or_Purchase_Text;
    [HideInInspector] public Text chr_Count_Text;
    [HideInInspector] public Image level_Up_Image;
    [HideInInspector] public Text level_Up_Image_Text;
    [HideInInspector] public Slider slider;
    [HideInInspector] public ParticleSystem level_Up_Particle;
    [HideInInspector] public AudioSource level_Up_Sound;
    public ParticleSystem chr_Purchase_Particle;
    [HideInInspector] public GameObject chr_Purchase_Canvas;
    [HideInInspector] public GameObject chr_Purchase_Parent;
    [HideInInspector] public Text gem_Text;
    [HideInInspector] public Text coin_Text;
    [HideInInspector] public GameObject fade_Object;
    [HideInInspector] public Text what_Current_Chr_Level_Text;
    [HideInInspector] public Text what_Current_Chr_Count_Text;
    [HideInInspector] public GameObject canvas;
    [HideInInspector] public GameObject canvas_Chr;
    [HideInInspector] public GameObject canvas_Chr_Shop;
    [HideInInspector] public GameObject canvas_Chr_My;
    [HideInInspector] public GameObject canvas_Chr_Info;
    public GameManager gameManager;
    [HideInInspector] public LevelMove levelmove;
    /// <summary>
    /// Shared text buffer. Each method that fills it clears it with Remove after copying the text,
    /// and Chr_Detail appends the level label without clearing first, so it depends on the buffer
    /// being empty on entry.
    /// </summary>
    public System.Text.StringBuilder sb2 = new StringBuilder();
    public LitJson.JsonData publicTable_Json;
    [HideInInspector] public GameObject chr_Shop_Coin;
    [HideInInspector] public GameObject chr_Shop_Gem;
    [HideInInspector] public Text descriptionText;
    [HideInInspector] public Text nickname;
    public GameObject startarrow;
    public Text chr_Ability;
    /// <summary>
    /// Level and card count of the selected hero, copied from mainServer_Chr by the per-hero
    /// methods. Chr_Detail reads them to build the labels, and Level_Up checks them.
    /// </summary>
    public ObscuredInt current_Level;
    ObscuredInt current_count;
    /// <summary>
    /// Set by Chr_Detail: true when the hero's stored level was not 0, so the hero is owned.
    /// Level_Up and Chr_Change branch on it.
    /// </summary>
    ObscuredBool is_Level_Not_Zero;
    /// <summary>
    /// Runs before Start, so inDate, public_inDate, publicTable_Json and current_Chr are ready when
    /// Start picks the stored hero.
    /// </summary>
    public void Awake()
    {
        // Calls backendCallback on both paths, through Initialize when the SDK is not set up yet
        // or directly when it is.
        if (!BackEnd.Backend.IsInitialized)
        {
            BackEnd.Backend.Initialize(backendCallback);
        }

        else
        {
            backendCallback();
        }
        // The call returns its result object, and the lines below read from it at once.
        BackEnd.BackendReturnObject bro = BackEnd.Backend.BMember.GetUserInfo();


        // On failure the intro scene is requested and Awake stops there.
        if (!bro.IsSuccess())
        {
            gameManager.MoveIntroScene();
            return;
        }
        // The returned JSON has a "row" object holding the user's inDate and nickname.
        inDate = bro.GetReturnValuetoJSON()["row"]["inDate"].ToString();
        nickname.text = bro.GetReturnValuetoJSON()["row"]["nickname"].ToString();
        // A nickname with any character in the Unicode OtherLetter category is drawn bold; any
        // other nickname is drawn normal.
        if (IsHangul(nickname.text))
        {
            nickname.fontStyle = FontStyle.Bold;
        }
        else
        {
            nickname.fontStyle = FontStyle.Normal;
        }
        // Fetches the Public_Info rows for this user. Only rows[0] is read here and in Start, so
        // the first row is treated as the user's row.
        publicTable_Json = BackEnd.Backend.GameInfo.GetPublicContentsByGamerIndate("Public_Info", inDate).GetReturnValuetoJSON();
        // Values in these rows come typed, such as "S" for strings and "N" for numbers, which is
        // why the key is read through ["S"].
        public_inDate = publicTable_Json["rows"][0]["inDate"]["S"].ToString();
        // Gives current_Chr a model before Start, because every per-hero method deactivates
        // current_Chr first.
        current_Chr = king_knight;
        frist_Check = true;
    }
    public void Start()
    {
        // The stored "current_character" is a decimal string matching card_index 0 to 15. A value
        // not listed calls no hero method, so the king_knight chosen in Awake stays as current_Chr
        // and card_index, current_Level and current_count keep their earlier values.
        switch (publicTable_Json["rows"][0]["current_character"]["N"].ToString())
        {
            case "0":
                Black_knight();
                break;
            case "1":
                White_knight();
                break;
            case "2":
                King_knight();
                break;
            case "3":
                King_women_knigh();
                break;
            case "4":
                King_Sentry();
                break;
            case "5":
                Skeleton_king();
                break;
            case "6":
                Skeleton_knight();
                break;
            case "7":
                Skeleton_Sentry();
                break;
            case "8":
                Grand();
                break;
            case "9":
                Skeleton();
                break;
            case "10":
                Merry();
                break;
            case "11":
                Duver();
                break;
            case "12":
                Durabel();
                break;
            case "13":
                King();
                break;
            case "14":
                Queen();
                break;
            case "15":
                Princess();
                break;
        }
    }

    /// <summary>
    /// Returns true at the first character in the Unicode category OtherLetter, false otherwise,
    /// and false for an empty string. That category covers Hangul syllables, but also caseless
    /// letters of other scripts such as CJK ideographs and kana. For example, "Kim" returns false
    /// because its letters are upper or lower case.
    /// </summary>
    public bool IsHangul(string input)
    {
        var chars = input.ToCharArray();
        foreach(var c in chars)
        {
            if(char.GetUnicodeCategory(c) == System.Globalization.UnicodeCategory.OtherLetter)
            {
                return true;
            }
        }
        return false;
    }



    /// <summary>
    /// Started by name from Level_Up, so Level_Up's StopCoroutine by the same name can cancel a
    /// wait that is still pending.
    /// </summary>
    IEnumerator Pause_BackGround_Sound()
    {

        mainSound.backGoundMusic.Pause();
        // Waits for the level-up clip's length minus 1.2 seconds. For example, a 3.0 second clip
        // waits 1.8 seconds, so the music comes back before the clip would end on its own.
        yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(level_Up_Sound.clip.length - 1.2f);

        Animation_End();
    }

    /// <summary>
    /// Undoes Level_Up's effects: stops the level-up sound, resumes the music, ends the dance and
    /// turns root motion off again. Chr_Change also calls it before opening the shop for a hero the
    /// player does not own.
    /// </summary>
    public void Animation_End()
    {
        level_Up_Sound.Stop();
        if (!mainSound.backGoundMusic.isPlaying)
        {
            mainSound.backGoundMusic.Play();
        }
        // The trigger is set only while the Dance state is playing, so that no Dance_End trigger
        // is left set for later.
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Dance"))
        {
            animator.SetTrigger("Dance_End");
        }

        

        // The model goes back to its fixed display spot and facing unless levelmove.moveCheck is
        // set.
        if (!levelmove.moveCheck)
        {
            animator.transform.position = new Vector3(0.029f, -0.884f, -0.9724897f);
            animator.transform.rotation = Quaternion.Euler(7.458f, 180f, 0f);
        }
        // Turns off the root motion that Level_Up turned on for the dance.
        levelmove.animator.applyRootMotion = false;
    }

    /// <summary>
    /// Hides the player's hero. On the first call it first records current_Chr as that hero; later
    /// calls hide whatever save_current_Chr already holds.
    /// </summary>
    public void Save_Current_Chr()
    {
        if (frist_Check)
        {
            save_current_Chr = current_Chr;
        }
        
        save_current_Chr.SetActive(false);
        frist_Check = false;
    }

    /// <summary>
    /// Shows the player's saved hero again. If another hero was being browsed, that model is
    /// hidden, so only the saved one stays visible.
    /// </summary>
    public void Load_Save_Current_Chr()
    {
        
        if(save_current_Chr != null)
        {
            save_current_Chr.SetActive(true);
            if(save_current_Chr != current_Chr)
            {
                current_Chr.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Button handlers; each sets the direction flag and then runs the shared Arrow step.
    /// </summary>
    public void Previous_Arrow()
    {
        isPrevious = true;
        Arrow();

    }
    public void Next_Arrow()
    {
        isPrevious = false;
        Arrow();
    }

    /// <summary>
    /// Steps card_index by one within 0 to 15 and selects the hero at the new index. At either end
    /// the index stays put and the same hero is shown again.
    /// </summary>
    public void Arrow()
    {
        // Returns the current card to the list slot of the old card_index before the index
        // changes; after the change the card would be placed by the wrong index.
        Set_Panrent2();

        // No wrap-around. When card_index is negative after a bundle was opened, Previous leaves
        // it unchanged and Next moves it up by one, so no hero case matches until it reaches 0.
        if (isPrevious)
        {
            if (card_index > 0)
            {
                card_index -= 1;
            }
               
        }
        else
        {
            if (card_index < 15)
            {
                card_index += 1;
            }

        }
        switch (card_index)
        {
            case 0:
                Black_knight();
                break;
            case 1:
                White_knight();
                break;
            case 2:
                King_knight();
                break;
            case 3:
                King_women_knigh();
                break;
            case 4:
                King_Sentry();
                break;
            case 5:
                Skeleton_king();
                break;
            case 6:
                Skeleton_knight();
                break;
            case 7:
                Skeleton_Sentry();
                break;
            case 8:
                Grand();
                break;
            case 9:
                Skeleton();
                break;
            case 10:
                Merry();
                break;
            case 11:
                Duver();
                break;
            case 12:
                Durabel();
                break;
            case 13:
                King();
                break;
            case 14:
                Queen();
                break;
            case 15:
                Princess();
                break;
        }
        // Moves the newly selected card to the detail spot and shows the first-visit hints.
        Set_Panrent();
    }

    /// <summary>
    /// Fills the level label, the card-count label, the slider, the level-up button colour and the
    /// ability text for the hero whose values the caller has just placed in card_index,
    /// current_Level and current_count.
    /// </summary>
    public void Chr_Detail()
    {
        // English text is drawn in normal weight; any other language is drawn bold.
        if(gameManager.nation =="en")
        {
            chr_Change_Or_Purchase_Text.fontStyle = FontStyle.Normal;
            chr_Ability.fontStyle = FontStyle.Normal;
        }
        else
        {
            chr_Change_Or_Purchase_Text.fontStyle = FontStyle.Bold;
            chr_Ability.fontStyle = FontStyle.Bold;
        }

        // A stored level of 0 means the hero is not owned. The button text switches to menu[102],
        // and current_Level is raised to 1 for the rest of this method and afterwards, so an
        // unowned hero is shown and computed as level 1.
        if(current_Level == 0)
        {
            chr_Change_Or_Purchase_Text.text = gameManager.menu[102][GameManager.gameManager.nation].ToString();
            current_Level++;
            is_Level_Not_Zero = false;
            
        }
        else
        {
            // An owned hero gets menu[73] as its button text.
            chr_Change_Or_Purchase_Text.text = gameManager.menu[73][GameManager.gameManager.nation].ToString();
           
            is_Level_Not_Zero = true;
        }
        // The level-up button is drawn white only for an owned hero whose cards cover the cost,
        // which equals the current level. Level_Up tests the same condition.
        if (current_Level <= current_count && is_Level_Not_Zero)
        {
            level_Up_Image.color = mainServer_Stage.whight;
            level_Up_Image_Text.color = mainServer_Stage.whight;
        }
        else
        {
            level_Up_Image.color = new Color(0.33f,0.33f,0.33f);
            level_Up_Image_Text.color = new Color(0.33f, 0.33f, 0.33f);
        }





        // Builds the level label. In English it reads "Lv." then the level then menu[74]; other
        // languages leave out the "Lv." prefix.
        if (gameManager.nation == "en")
        {
            sb2.Append(""+"Lv."+"");
        }
        sb2.Append((int)current_Level);
        sb2.Append(gameManager.menu[74][gameManager.nation].ToString());
        if (current_Level == 0)
        {
            current_Level--;
        }

        level_Text.text = sb2.ToString();

        
        sb2.Remove(0,sb2.Length);
        // Count label reads cards over the cost of the next level, which equals the level. For
        // example, 5 cards at level 3 read "5 / 3".
        sb2.Append((int)current_count);
        sb2.Append(" / ");
        sb2.Append((int)current_Level);
        chr_Count_Text.text = sb2.ToString();
        sb2.Remove(0, sb2.Length);
        // Same ratio on the slider; with more cards than the level requires, the bar simply shows
        // full.
        slider.maxValue = (int)current_Level;
        slider.value = (int)current_count;
        // Base number used by the ability lines. For example, level 3 gives 8 + 3*2 = 14, and an
        // unowned hero (computed as level 1) gives 10.
        int cha_count = 8 + (int)current_Level * 2;
        // Each hero index has its own ability lines. A negative card_index matches no case, so the
        // ability text keeps its last value.
        switch (card_index)
        {
            case 0:
                sb2.Append(gameManager.menu[75][GameManager.gameManager.nation].ToString());
                sb2.Append(cha_count + 1 - (int)current_Level);
                sb2.Append("%");
                sb2.Append("\n");
                sb2.Append(gameManager.menu[76][GameManager.gameManager.nation].ToString());
                sb2.Append(cha_count - 6);
                chr_Ability.text = sb2.ToString();
                sb2.Remove(0, sb2.Length);
                break;
            case 1:
                sb2.Append(gameManager.menu[75][GameManager.gameManager.nation].ToString());
                sb2.Append(cha_count + 1 - (int)current_Level);
                sb2.Append("%");
                sb2.Append("\n");
                sb2.Append(gameManager.menu[79][gameManager.nation].ToString());
                sb2.Append(cha_count - 6);
                chr_Ability.text = sb2.ToString();
                sb2.Remove(0, sb2.Length);
                break;
            // One line only: cha_count - 6, for example 8 at level 3.
            case 2:
                sb2.Append(gameManager.menu[76][GameManager.gameManager.nation].ToString());
                sb2.Append(cha_count - 6);
                chr_Ability.text = sb2.ToString();
                sb2.Remove(0, sb2.Length);
                break;
            case 3:
                sb2.Append(gameManager.menu[79][gameManager.nation].ToString());
                sb2.Append(cha_count - 6);
                chr_Ability.text = sb2.ToString();
                sb2.Remove(0, sb2.Length);
                break;
            // cha_count - 3 - level; at level 3 that is 14 - 3 - 3 = 8. Cases 8 and 9 use the same
            // formula.
            case 4:
                sb2.Append(gameManager.menu[78][gameManager.nation].ToString());
                sb2.Append(cha_count - 3 - (int)current_Level);
                chr_Ability.text = sb2.ToString();
                sb2.Remove(0, sb2.Length);
                break;
            // First line as in case 0, second line the plain cha_count, for example 12% and 14 at
            // level 3.
            case 5:
                sb2.Append(gameManager.menu[75][GameManager.gameManager.nation].ToString());
                sb2.Append(cha_count + 1 - (int)current_Level);
                sb2.Append("%");
                sb2.Append("\n");
                sb2.Append(gameManager.menu[78][gameManager.nation].ToString());
                sb2.Append(cha_count);
                chr_Ability.text = sb2.ToString();
                sb2.Remove(0, sb2.Length);
                break;
            // The plain cha_count, for example 14 at level 3.
            case 6:
                sb2.Append(gameManager.menu[78][gameManager.nation].ToString());
                sb2.Append(cha_count);
                chr_Ability.text = sb2.ToString();
                sb2.Remove(0, sb2.Length);
                break;
            case 7:
                sb2.Append(gameManager.menu[78][gameManager.nation].ToString());
                sb2.Append(cha_count);
                chr_Ability.text = sb2.ToString();
                sb2.Remove(0, sb2.Length);
                break;
            case 8:
                sb2.Append(gameManager.menu[78][gameManager.nation].ToString());
                sb2.Append(cha_count - 3 - (int)current_Level);
                chr_Ability.text = sb2.ToString();
                sb2.Remove(0, sb2.Length);
                break;
            case 9:
                sb2.Append(gameManager.menu[78][gameManager.nation].ToString());
                sb2.Append(cha_count - 3 - (int)current_Level);
                chr_Ability.text = sb2.ToString();
                sb2.Remove(0, sb2.Length);
                break;
            // Multiplier 1.05 + level*0.05, formatted with "#.##". At level 3 it comes to 1.2, so
            // it prints "1.2". For languages other than English, menu[134] is appended after the
            // number.
            case 10:
                sb2.Append(gameManager.menu[77][GameManager.gameManager.nation].ToString());
                sb2.Append((string.Format("{0:#.##}", 1.05 + (int)current_Level * 0.05f)));
                if (gameManager.nation != "en")
                {
                    sb2.Append(gameManager.menu[134][gameManager.nation].ToString());
                }
                chr_Ability.text = sb2.ToString();
                sb2.Remove(0, sb2.Length);
                break;
            // cha_count - 7 - level; at level 3 that is 14 - 7 - 3 = 4. Case 12 is the same.
            case 11:
                sb2.Append(gameManager.menu[76][GameManager.gameManager.nation].ToString());
                sb2.Append(cha_count - 7 - (int)current_Level);
                chr_Ability.text = sb2.ToString();
                sb2.Remove(0, sb2.Length);
                break;
            case 12:
                sb2.Append(gameManager.menu[76][GameManager.gameManager.nation].ToString());
                sb2.Append(cha_count - 7 - (int)current_Level);
                chr_Ability.text = sb2.ToString();
                sb2.Remove(0, sb2.Length);
                break;
            // Three lines: cha_count + 6 followed by "%", cha_count, and 1.3 + level*0.1 formatted
            // with "0.##". At level 3 that gives 20%, 14 and 1.6. Cases 14 and 15 build the same
            // text.
            case 13:
                sb2.Append(gameManager.menu[75][GameManager.gameManager.nation].ToString());
                sb2.Append(cha_count + 6);
                sb2.Append("%");
                sb2.Append("\n");
                sb2.Append(gameManager.menu[76][gameManager.nation].ToString());
                sb2.Append(cha_count);
                sb2.Append("\n");
                sb2.Append(gameManager.menu[77][gameManager.nation].ToString());
                sb2.Append((string.Format("{0:0.##}", 1.3 + (int)current_Level * 0.1f)));
                if (gameManager.nation != "en")
                {
                    sb2.Append(gameManager.menu[134][gameManager.nation].ToString());
                }
                chr_Ability.text = sb2.ToString();
                sb2.Remove(0, sb2.Length);
                break;
            case 14:
                sb2.Append(gameManager.menu[75][GameManager.gameManager.nation].ToString());
                sb2.Append(cha_count + 6);
                sb2.Append("%");
                sb2.Append("\n");
                sb2.Append(gameManager.menu[76][gameManager.nation].ToString());
                sb2.Append(cha_count);
                sb2.Append("\n");
                sb2.Append(gameManager.menu[77][GameManager.gameManager.nation].ToString());
                sb2.Append((string.Format("{0:0.##}", 1.3 + (int)current_Level * 0.1f)));
                if (gameManager.nation != "en")
                {
                    sb2.Append(gameManager.menu[134][gameManager.nation].ToString());
                }
                chr_Ability.text = sb2.ToString();
                sb2.Remove(0, sb2.Length);
                break;
            case 15:
                sb2.Append(gameManager.menu[75][GameManager.gameManager.nation].ToString());
                sb2.Append(cha_count + 6);
                sb2.Append("%");
                sb2.Append("\n");
                sb2.Append(gameManager.menu[76][gameManager.nation].ToString());
                sb2.Append(cha_count);
                sb2.Append("\n");
                sb2.Append(gameManager.menu[77][GameManager.gameManager.nation].ToString());
                sb2.Append((string.Format("{0:0.##}", 1.3 + (int)current_Level * 0.1f)));
                if (gameManager.nation != "en")
                {
                    sb2.Append(gameManager.menu[134][gameManager.nation].ToString());
                }
                chr_Ability.text = sb2.ToString();
                sb2.Remove(0, sb2.Length);
                break;

        }
    }

    /// <summary>
    /// Writes all sixteen hero levels from mainServer_Chr to the "character" row keyed by inDate2,
    /// with the same keys that Level_Up writes.
    /// </summary>
    public void Level_Update()
    {
        Dictionary<string, int> character_Level_Dic = new Dictionary<string, int>()
    {
        {"Black_knight_Level",mainServer_Chr.black_knight_Level},
        {"White_knight_Level", mainServer_Chr.white_knight_Level},
        {"King's_knight_Level",mainServer_Chr.king_knight_Level},
        {"King's_women_knight_Level",mainServer_Chr.king_women_knigh_Level},
        { "King's_Sentry_Level",mainServer_Chr.king_Sentry_Level},
        {"Skeleton_king_Level",mainServer_Chr.skeleton_king_Level},
        {"Skeleton_knight_Level",mainServer_Chr.skeleton_knight_Level},
        {"Skeleton_Sentry_Level",mainServer_Chr.skeleton_Sentry_Level},
        {"Grand_Level",mainServer_Chr.grand_Level},
        {"Skeleton_Level",mainServer_Chr.skeleton_Level},
        {"Merry_Level",mainServer_Chr.merry_Level},
        {"Duver_Level",mainServer_Chr.duver_Level},
        {"Durabel_Level",mainServer_Chr.durabel_Level},
        {"King_Level",mainServer_Chr.king_Level},
        {"Queen_Level",mainServer_Chr.queen_Level},
        {"Princess_Level",mainServer_Chr.princess_Level},
    };

        // The whole dictionary goes in as one "character_Level" value, so every level is sent, not
        // only the changed one.
        Param chr_Level_Param = new Param();
        chr_Level_Param.Add("character_Level", character_Level_Dic);

        BackEnd.Backend.GameInfo.Update("character", mainServer_Chr.inDate2, chr_Level_Param);
    }

    /// <summary>
    /// Spends cards to raise the selected hero by one level, saves levels, counts and hp to the
    /// backend, refreshes the display and plays the level-up effects.
    /// </summary>
    public void Level_Up()
    {




        // Cancels a pending music resume from an earlier level-up, so that wait cannot cut into
        // this one.
        StopCoroutine("Pause_BackGround_Sound");
        // This check uses the values cached when the hero was selected; a hero not owned (shown
        // as level 1) takes no level-up. The per-hero checks below test again after Level_Read
        // and Count_Read refresh the server values.
        if (current_Level <= current_count && is_Level_Not_Zero)
        {
            mainServer_Chr.Level_Read();
            mainServer_Chr.Count_Read();
            // The cost equals the current level. For example, 5 cards at level 3 pass (5 >= 3) and
            // leave 2 cards at level 4. With fewer cards nothing changes, but the saves, hp
            // increase and effects below still run.
            switch ((int)card_index)
            {
                case 0:
                    if (mainServer_Chr.black_knight >= mainServer_Chr.black_knight_Level)
                    {
                        mainServer_Chr.black_knight -= mainServer_Chr.black_knight_Level;
                        mainServer_Chr.black_knight_Level += 1;
                    }
                    break;
                case 1:
                    if (mainServer_Chr.white_knight >= mainServer_Chr.white_knight_Level)
                    {
                        mainServer_Chr.white_knight -= mainServer_Chr.white_knight_Level;
                        mainServer_Chr.white_knight_Level += 1;
                    }
                    break;
                case 2:
                    if (mainServer_Chr.king_knight >= mainServer_Chr.king_knight_Level)
                    {
                        mainServer_Chr.king_knight -= mainServer_Chr.king_knight_Level;
                        mainServer_Chr.king_knight_Level += 1;
                    }
                    break;
                case 3:
                    if (mainServer_Chr.king_women_knigh >= mainServer_Chr.king_women_knigh_Level)
                    {
                        mainServer_Chr.king_women_knigh -= mainServer_Chr.king_women_knigh_Level;
                        mainServer_Chr.king_women_knigh_Level += 1;
                    }
                    break;
                case 4:
                    if (mainServer_Chr.king_Sentry >= mainServer_Chr.king_Sentry_Level)
                    {
                        mainServer_Chr.king_Sentry -= mainServer_Chr.king_Sentry_Level;
                        mainServer_Chr.king_Sentry_Level += 1;
                    }
                    break;
                case 5:
                    if (mainServer_Chr.skeleton_king >= mainServer_Chr.skeleton_king_Level)
                    {
                        mainServer_Chr.skeleton_king -= mainServer_Chr.skeleton_king_Level;
                        mainServer_Chr.skeleton_king_Level += 1;
                    }
                    break;
                case 6:
                    if (mainServer_Chr.skeleton_knight >= mainServer_Chr.skeleton_knight_Level)
                    {
                        mainServer_Chr.skeleton_knight -= mainServer_Chr.skeleton_knight_Level;
                        mainServer_Chr.skeleton_knight_Level += 1;
                    }
                    break;
                case 7:
                    if (mainServer_Chr.skeleton_Sentry >= mainServer_Chr.skeleton_Sentry_Level)
                    {
                        mainServer_Chr.skeleton_Sentry -= mainServer_Chr.skeleton_Sentry_Level;
                        mainServer_Chr.skeleton_Sentry_Level += 1;
                    }
                    break;
                case 8:
                    if (mainServer_Chr.grand >= mainServer_Chr.grand_Level)
                    {
                        mainServer_Chr.grand -= mainServer_Chr.grand_Level;
                        mainServer_Chr.grand_Level += 1;
                    }
                    break;
                case 9:
                    if (mainServer_Chr.skeleton >= mainServer_Chr.skeleton_Level)
                    {
                        mainServer_Chr.skeleton -= mainServer_Chr.skeleton_Level;
                        mainServer_Chr.skeleton_Level += 1;
                    }
                    break;
                case 10:
                    if (mainServer_Chr.merry >= mainServer_Chr.merry_Level)
                    {
                        mainServer_Chr.merry -= mainServer_Chr.merry_Level;
                        mainServer_Chr.merry_Level += 1;
                    }
                    break;
                case 11:
                    if (mainServer_Chr.duver >= mainServer_Chr.duver_Level)
                    {
                        mainServer_Chr.duver -= mainServer_Chr.duver_Level;
                        mainServer_Chr.duver_Level += 1;
                    }
                    break;
                case 12:
                    if (mainServer_Chr.durabel >= mainServer_Chr.durabel_Level)
                    {
                        mainServer_Chr.durabel -= mainServer_Chr.durabel_Level;
                        mainServer_Chr.durabel_Level += 1;
                    }
                    break;
                case 13:
                    if (mainServer_Chr.king >= mainServer_Chr.king_Level)
                    {
                        mainServer_Chr.king -= mainServer_Chr.king_Level;
                        mainServer_Chr.king_Level += 1;
                    }
                    break;
                case 14:
                    if (mainServer_Chr.queen >= mainServer_Chr.queen_Level)
                    {
                        mainServer_Chr.queen -= mainServer_Chr.queen_Level;
                        mainServer_Chr.queen_Level += 1;
                    }
                    break;
                case 15:
                    if (mainServer_Chr.princess >= mainServer_Chr.princess_Level)
                    {
                        mainServer_Chr.princess -= mainServer_Chr.princess_Level;
                        mainServer_Chr.princess_Level += 1;
                    }
                    break;
            }



            // Sends every level, changed or not, to the "character" row keyed by inDate2.
            Dictionary<string, int> character_Level_Dic = new Dictionary<string, int>()
        {
            {"Black_knight_Level",mainServer_Chr.black_knight_Level},
            {"White_knight_Level", mainServer_Chr.white_knight_Level},
            {"King's_knight_Level",mainServer_Chr.king_knight_Level},
            {"King's_women_knight_Level",mainServer_Chr.king_women_knigh_Level},
            { "King's_Sentry_Level",mainServer_Chr.king_Sentry_Level},
            {"Skeleton_king_Level",mainServer_Chr.skeleton_king_Level},
            {"Skeleton_knight_Level",mainServer_Chr.skeleton_knight_Level},
            {"Skeleton_Sentry_Level",mainServer_Chr.skeleton_Sentry_Level},
            {"Grand_Level",mainServer_Chr.grand_Level},
            {"Skeleton_Level",mainServer_Chr.skeleton_Level},
            {"Merry_Level",mainServer_Chr.merry_Level},
            {"Duver_Level",mainServer_Chr.duver_Level},
            {"Durabel_Level",mainServer_Chr.durabel_Level},
            {"King_Level",mainServer_Chr.king_Level},
            {"Queen_Level",mainServer_Chr.queen_Level},
            {"Princess_Level",mainServer_Chr.princess_Level},
        };

  Param chr_Level_Param = new Param();
            chr_Level_Param.Add("character_Level", character_Level_Dic);

            BackEnd.Backend.GameInfo.Update("character", mainServer_Chr.inDate2, chr_Level_Param);

            // Card counts go to the "item" row keyed by inDate, under the key "character".
            Dictionary<string, int> character_Dic = new Dictionary<string, int>()
        {
            {"Black_knight",mainServer_Chr.black_knight},
            {"White_knight", mainServer_Chr.white_knight},
            {"King's_knight",mainServer_Chr.king_knight},
            {"King's_women_knight",mainServer_Chr.king_women_knigh},
            { "King's_Sentry",mainServer_Chr.king_Sentry},
            {"Skeleton_king",mainServer_Chr.skeleton_king},
            {"Skeleton_knight",mainServer_Chr.skeleton_knight},
            {"Skeleton_Sentry",mainServer_Chr.skeleton_Sentry},
            {"Grand",mainServer_Chr.grand},
            {"Skeleton",mainServer_Chr.skeleton},
            {"Merry",mainServer_Chr.merry},
            {"Duver",mainServer_Chr.duver},
            {"Durabel",mainServer_Chr.durabel},
            {"King",mainServer_Chr.king},
            {"Queen",mainServer_Chr.queen},
            {"Princess",mainServer_Chr.princess},
        };

        Param chr_Param = new Param();
            chr_Param.Add("character", character_Dic);
            BackEnd.Backend.GameInfo.Update("item", mainServer_Chr.inDate, chr_Param);

            // Adds hp on the server for this level-up step.
            Hp_Increase();

            // Selects the same hero again, so current_Level, current_count and the labels show the
            // new values.
            switch ((int)card_index)
            {
                case 0:
                    Black_knight();
                    break;
                case 1:
                    White_knight();
                    break;
                case 2:
                    King_knight();
                    break;
                case 3:
                    King_women_knigh();
                    break;
                case 4:
                    King_Sentry();
                    break;
                case 5:
                    Skeleton_king();
                    break;
                case 6:
                    Skeleton_knight();
                    break;
                case 7:
                    Skeleton_Sentry();
                    break;
                case 8:
                    Grand();
                    break;
                case 9:
                    Skeleton();
                    break;
                case 10:
                    Merry();
                    break;
                case 11:
                    Duver();
                    break;
                case 12:
                    Durabel();
                    break;
                case 13:
                    King();
                    break;
                case 14:
                    Queen();
                    break;
                case 15:
                    Princess();
                    break;
            }

            mainServer_Chr.Chr_Text_Update();
            mainServer_Chr.Count_Text_Update();
            // Root motion stays on during the dance until Animation_End turns it off.
            levelmove.animator.applyRootMotion = true;
            level_Up_Particle.Play();

            // The sound plays only when SfxSetting returns 0; the rest of the effects run either
            // way.
            if (setting.SfxSetting() == 0)
            {
                level_Up_Sound.Play();
            }
            // Ends the effects after the clip through Animation_End, as a started-by-name
            // coroutine that a later Level_Up can stop.
            StartCoroutine("Pause_BackGround_Sound");
            animator.SetTrigger("Dance");
        }



    }


    /// <summary>
    /// Reads the current hp from the server's "item" row, adds 10 times mainServer.set_hp_x, writes
    /// the result back and shows it. For example, hp 100 with set_hp_x 2 becomes 120.
    /// </summary>
    public void Hp_Increase()
    {


        // Reads hp fresh from the server instead of from the on-screen text, so the write builds
        // on the stored value.
        ObscuredInt new_hp = int.Parse(BackEnd.Backend.GameInfo.GetPrivateContents("item").GetReturnValuetoJSON()["rows"][0]["hp"]["N"].ToString()) + 10 * (int)mainServer.set_hp_x;

        Param chr_Hp_Increase_Param = new Param();
        chr_Hp_Increase_Param.Add("hp", (int)new_hp);
        BackEnd.Backend.GameInfo.Update("item", mainServer_Chr.inDate, chr_Hp_Increase_Param);

        mainServer.hp_amount.text = new_hp.ToString();
    }




    /// <summary>
    /// For an owned hero, stores it as the player's hero and shows a confirmation. For an unowned
    /// hero, ends any dance, returns the card and opens the shop canvases instead.
    /// </summary>
    public void Chr_Change()
    {
        if (is_Level_Not_Zero)
        {
            Param chr_My_Param = new Param();
            // Start reads this "current_character" number on a later run to pick the hero to show.
            chr_My_Param.Add("current_character", (int)card_index);
            BackEnd.Backend.GameInfo.Update("Public_Info", public_inDate, chr_My_Param);
            // Load_Save_Current_Chr will now show this hero.
            save_current_Chr = current_Chr;
            mainServer.warningPopUp.SetActive(true);
            mainServer.waringText.text = gameManager.menu[177][gameManager.nation].ToString();
        }
        else
        {
            // The card must go back to its list slot before the shop canvases open.
            Animation_End();
            Set_Panrent2();

            canvas.SetActive(true);
            canvas_Chr.SetActive(true);
            canvas_Chr_Shop.SetActive(true);
            canvas_Chr_My.SetActive(false);
            canvas_Chr_Info.SetActive(false);
        }
    }



    /// <summary>
    /// Stops the purchase particles and removes the ones already emitted.
    /// </summary>
    public void Particle_Stop()
    {
        chr_Purchase_Particle.Stop();
        chr_Purchase_Particle.Clear();
    }
    /// <summary>
    /// Hides the start arrow and sets "chr0" to 1 the first time it is visible, so Set_Panrent
    /// stops showing it on later calls.
    /// </summary>
    public void Player_Set()
    {
        if (startarrow.activeInHierarchy)
        {
            startarrow.SetActive(false);
            PlayerPrefs.SetInt("chr0", 1);
        }
    }


    /// <summary>
    /// Closes the purchase view, returns the card to its list, and then moves it to the detail spot
    /// under card_Parent.
    /// </summary>
    public void Set_Panrent()
    {
        fade_Object.SetActive(false);
        chr_Purchase_Canvas.SetActive(false);
        // The card has to leave the purchase view before it is placed in the detail spot.
        Set_Panrent2();
        current_Card.transform.SetParent(card_Parent.transform);

        current_Card.transform.localPosition = new Vector3(395.8706f,351f);
        current_Card.transform.localScale = new Vector3(0.9720021f, 0.7344548f, 0.8902506f);

        // PlayerPrefs.GetInt returns 0 for a key that was never set, so the popup shows once, on
        // the first call ever, and then "chr" is set to 1.
        if(PlayerPrefs.GetInt("chr") == 0)
        {
            mainServer.warningPopUp.SetActive(true);
            mainServer.waringText.text = gameManager.menu[176][gameManager.nation].ToString();
            startarrow.SetActive(true);
            PlayerPrefs.SetInt("chr", 1);
        }
        // The start arrow shows on every call until Player_Set sets "chr0".
        if (PlayerPrefs.GetInt("chr0") == 0)
        {
            startarrow.SetActive(true);
        }
    }

    /// <summary>
    /// Ends any random-box purchase, hides the start arrow and, when a card is set, returns it from
    /// the purchase or detail spot to its list and resets the shop buttons. Arrow, Chr_Change and
    /// Set_Panrent all call it before the card or index changes.
    /// </summary>
    public void Set_Panrent2()
    {
        mainServer.random_check = false; // a random box's purchase ends here, bought, refused or cancelled
        startarrow.SetActive(false);
        // While nothing has set current_Card, only the flag and the arrow are reset.
        if (current_Card != null)
        {
            chr_Shop_Coin.SetActive(true);
            chr_Shop_Gem.SetActive(true);
            descriptionText.gameObject.SetActive(false);
            descriptionText.fontSize = 45;
            // A negative card_index means a bundle card: the bundle cards are hidden, and the gem
            // button goes back to the spot that Shop_Random, Shop_Set1 and Shop_Set2 moved it
            // from.
            if (card_index < 0)
            {
                set1_Card.SetActive(false);
                set2_Card.SetActive(false);
                random_Card.SetActive(false);

                RectTransform rectTransform = chr_Shop_Gem.transform as RectTransform;
                rectTransform.anchoredPosition3D = new Vector3(-358.8103f, -111.5477f, 19.67266f);

                current_Card.transform.SetParent(content_Parent2.transform);
                current_Card.transform.SetSiblingIndex(card_index);

            }
            else
            {
                // Hero cards sit in content_Parent at sibling index card_index, so a card returns
                // to the same place in the list each time.
                current_Card.transform.SetParent(content_Parent.transform);
                current_Card.transform.SetSiblingIndex(card_index);
            }
            current_Card.transform.localPosition = new Vector3(0, 0, 0);
            current_Card.transform.localScale = new Vector3(1.107148f, 0.8365758f, 1.014024f);
            chr_Purchase_Particle.Stop();
            chr_Purchase_Particle.Clear();

            // Shop_Black_knight disables these two texts through enabled rather than SetActive,
            // and this restores them.
            mainServer_Chr.black_knight_Lv_Text.enabled = true;
            mainServer_Chr.black_knight_Count_Text.enabled = true;
            mainServer_Chr.CheckZero();
        }
    }

    /// <summary>
    /// Moves the current card into the purchase view at a fixed position and scale, and shows the
    /// purchase canvas, fade and particles. The caller sets current_Card before calling it, and
    /// Set_Panrent2 undoes the move.
    /// </summary>
    public void Set_Panrent3()
    {
        current_Card.transform.SetParent(chr_Purchase_Parent.transform);
        current_Card.transform.localPosition = new Vector3(-159.71f, 306f, -159f);
        current_Card.transform.localScale = new Vector3(0.8512596f, 0.6432204f, 0.7796634f);
        chr_Purchase_Canvas.SetActive(true);
        fade_Object.SetActive(true);
        chr_Purchase_Particle.Play();
        current_Card.transform.localRotation = Quaternion.Euler(0,0,0);
    }
    /// <summary>
    /// Opens the random bundle with card_index -3, priced only in gems. The description reads "["
    /// then menu[70] then "] " then menu[0].
    /// </summary>
    public void Shop_Random()
    {

        sb2.Append("[");
        sb2.Append(gameManager.menu[70][gameManager.nation].ToString());
        sb2.Append("] ");
        sb2.Append(gameManager.menu[0][gameManager.nation].ToString());
        descriptionText.text = sb2.ToString();
        sb2.Remove(0, sb2.Length);
        descriptionText.gameObject.SetActive(true);
        random_Card.SetActive(true);
        current_Card = random_Card;
        card_index = -3;
        Set_Panrent3();
        gem_Text.text = "270";
        // The coin button is hidden and the gem button moved to the place the coin button leaves.
        // Set_Panrent2 shows the coin button and moves the gem button back.
        chr_Shop_Coin.SetActive(false);

        RectTransform rectTransform = chr_Shop_Gem.transform as RectTransform;
        rectTransform.anchoredPosition3D = new Vector3(-123f, -111.5477f, -21.6f);
    }
    /// <summary>
    /// Opens the second random bundle with card_index -4. It keeps both the coin and gem buttons,
    /// so both prices are written.
    /// </summary>
    public void Shop_Random_normal()
    {
        descriptionText.text = GameManager.gameManager.menu[0][GameManager.gameManager.nation].ToString();
        descriptionText.gameObject.SetActive(true);
        random_Card2.SetActive(true);
        current_Card = random_Card2;
        card_index = -4;
        Set_Panrent3();
        gem_Text.text = "180";
        coin_Text.text = "5400";
    }
    /// <summary>
    /// Opens set bundle one with card_index -1, priced only in gems, with the same button changes
    /// as Shop_Random.
    /// </summary>
    public void Shop_Set1()
    {
        descriptionText.text = GameManager.gameManager.menu[1][GameManager.gameManager.nation].ToString();
        descriptionText.gameObject.SetActive(true);
        set1_Card.SetActive(true);
        current_Card = set1_Card;
        card_index = -1;
        Set_Panrent3();
        gem_Text.text = "880";
        chr_Shop_Coin.SetActive(false);

        RectTransform rectTransform = chr_Shop_Gem.transform as RectTransform;
        rectTransform.anchoredPosition3D = new Vector3(-123f, -111.5477f, -21.6f);
    }
    /// <summary>
    /// Opens set bundle two with card_index -2, priced only in gems, with the same button changes
    /// as Shop_Random.
    /// </summary>
    public void Shop_Set2()
    {
        descriptionText.text = GameManager.gameManager.menu[136][GameManager.gameManager.nation].ToString();
        descriptionText.gameObject.SetActive(true);
        set2_Card.SetActive(true);
        current_Card = set2_Card;
        card_index = -2;
        Set_Panrent3();
        gem_Text.text = "720";
        chr_Shop_Coin.SetActive(false);

        RectTransform rectTransform = chr_Shop_Gem.transform as RectTransform;
        rectTransform.anchoredPosition3D = new Vector3(-123f,-111.5477f,-21.6f);
    }

    /// <summary>
    /// Opens this hero's card in the shop with index 0 and its prices. The hero's list texts are
    /// recorded and hidden, and its card images are tinted.
    /// </summary>
    public void Shop_Black_knight()
    {
        current_Card = black_knight_Card;
        card_index = 0;
        what_Current_Chr_Level_Text = mainServer_Chr.black_knight_Lv_Text;
        what_Current_Chr_Count_Text = mainServer_Chr.black_knight_Count_Text;
        Set_Panrent3();
        gem_Text.text = "300";
        coin_Text.text = "9000";
        mainServer_Chr.black_knight_Image.color = mainServer_Chr.normal;
        mainServer_Chr.black_knight_Back_Image.color = mainServer_Chr.back_knight;
        // Only this hero's texts are turned off through enabled; the other shop methods deactivate
        // their texts' GameObjects instead.
        mainServer_Chr.black_knight_Lv_Text.enabled = false;
        mainServer_Chr.black_knight_Count_Text.enabled = false;
    }
    public void Shop_White_knight()
    {
        current_Card = white_knight_Card;
        card_index = 1;
        what_Current_Chr_Level_Text = mainServer_Chr.white_knight_Lv_Text;
        what_Current_Chr_Count_Text = mainServer_Chr.white_knight_Count_Text;
        Set_Panrent3();
        gem_Text.text = "300";
        coin_Text.text = "9000";
        mainServer_Chr.white_knight_Lv_Text.gameObject.SetActive(false);
        mainServer_Chr.white_knight_Count_Text.gameObject.SetActive(false);
        mainServer_Chr.white_knight_Image.color = mainServer_Chr.normal;
        mainServer_Chr.white_knight_Back_Image.color = mainServer_Chr.back_knight;
    }
    public void Shop_King_knight()
    {
        current_Card = king_knight_Card;
        card_index = 2;
        what_Current_Chr_Level_Text = mainServer_Chr.king_knight_Lv_Text;
        what_Current_Chr_Count_Text = mainServer_Chr.king_knight_Count_Text;
        Set_Panrent3();
        gem_Text.text = "200";
        coin_Text.text = "6000";
        mainServer_Chr.king_knight_Lv_Text.gameObject.SetActive(false);
        mainServer_Chr.king_knight_Count_Text.gameObject.SetActive(false);
        mainServer_Chr.king_knight_Image.color = mainServer_Chr.normal;
        mainServer_Chr.king_knight_Back_Image.color = mainServer_Chr.back_knight;
    }
    public void Shop_King_women_knigh()
    {
        current_Card = king_women_knigh_Card;
        card_index = 3;
        what_Current_Chr_Level_Text = mainServer_Chr.king_women_knigh_Lv_Text;
        what_Current_Chr_Count_Text = mainServer_Chr.king_women_knigh_Count_Text;
        Set_Panrent3();
        gem_Text.text = "200";
        coin_Text.text = "6000";
        mainServer_Chr.king_women_knigh_Lv_Text.gameObject.SetActive(false);
        mainServer_Chr.king_women_knigh_Count_Text.gameObject.SetActive(false);
        mainServer_Chr.king_women_knigh_Image.color = mainServer_Chr.normal;
        mainServer_Chr.king_women_knigh_Back_Image.color = mainServer_Chr.back_knight;
    }
    public void Shop_King_Sentry()
    {
        current_Card = king_Sentry_Card;
        card_index = 4;
        what_Current_Chr_Level_Text = mainServer_Chr.king_Sentry_Lv_Text;
        what_Current_Chr_Count_Text = mainServer_Chr.king_Sentry_Count_Text;
        Set_Panrent3();
        gem_Text.text = "100";
        coin_Text.text = "3000";
        mainServer_Chr.king_Sentry_Image.color = mainServer_Chr.normal;
        mainServer_Chr.king_Sentry_Back_Image.color = mainServer_Chr.back_knight;
        mainServer_Chr.king_Sentry_Lv_Text.gameObject.SetActive(false);
        mainServer_Chr.king_Sentry_Count_Text.gameObject.SetActive(false);
    }
    public void Shop_Skeleton_king()
    {
        current_Card = skeleton_king_Card;
        card_index = 5;
        what_Current_Chr_Level_Text = mainServer_Chr.skeleton_king_Lv_Text;
        what_Current_Chr_Count_Text = mainServer_Chr.skeleton_king_Count_Text;
        Set_Panrent3();
        gem_Text.text = "300";
        coin_Text.text = "9000";
        mainServer_Chr.skeleton_king_Image.color = mainServer_Chr.normal;
        mainServer_Chr.skeleton_king_Back_Image.color = mainServer_Chr.back_skeleton;
        mainServer_Chr.skeleton_king_Lv_Text.gameObject.SetActive(false);
        mainServer_Chr.skeleton_king_Count_Text.gameObject.SetActive(false);
    }
    public void Shop_Skeleton_knight()
    {
        current_Card = skeleton_knight_Card;
        card_index = 6;
        what_Current_Chr_Level_Text = mainServer_Chr.skeleton_knight_Lv_Text;
        what_Current_Chr_Count_Text = mainServer_Chr.skeleton_knight_Count_Text;
        Set_Panrent3();
        gem_Text.text = "200";
        coin_Text.text = "6000";
        mainServer_Chr.skeleton_knight_Lv_Text.gameObject.SetActive(false);
        mainServer_Chr.skeleton_knight_Count_Text.gameObject.SetActive(false);
        mainServer_Chr.skeleton_knight_Image.color = mainServer_Chr.normal;
        mainServer_Chr.skeleton_knight_Back_Image.color = mainServer_Chr.back_skeleton;
    }
    public void Shop_Skeleton_Sentry()
    {
        current_Card = skeleton_Sentry_Card;
        card_index = 7;
        what_Current_Chr_Level_Text = mainServer_Chr.skeleton_Sentry_Lv_Text;
        what_Current_Chr_Count_Text = mainServer_Chr.skeleton_Sentry_Count_Text;
        Set_Panrent3();
        gem_Text.text = "200";
        coin_Text.text = "6000";
        mainServer_Chr.skeleton_Sentry_Lv_Text.gameObject.SetActive(false);
        mainServer_Chr.skeleton_Sentry_Count_Text.gameObject.SetActive(false);
        mainServer_Chr.skeleton_Sentry_Image.color = mainServer_Chr.normal;
        mainServer_Chr.skeleton_Sentry_Back_Image.color = mainServer_Chr.back_skeleton;
    }
    public void Shop_Grand()
    {
        current_Card = grand_Card;
        card_index = 8;
        what_Current_Chr_Level_Text = mainServer_Chr.grand_Lv_Text;
        what_Current_Chr_Count_Text = mainServer_Chr.grand_Count_Text;
        Set_Panrent3();
        gem_Text.text = "100";
        coin_Text.text = "3000";
        mainServer_Chr.grand_Lv_Text.gameObject.SetActive(false);
        mainServer_Chr.grand_Count_Text.gameObject.SetActive(false);
        mainServer_Chr.grand_Image.color = mainServer_Chr.normal;
        mainServer_Chr.grand_Back_Image.color = mainServer_Chr.back_skeleton;
    }
    public void Shop_Skeleton()
    {
        current_Card = skeleton_Card;
        card_index = 9;
        what_Current_Chr_Level_Text = mainServer_Chr.skeleton_Lv_Text;
        what_Current_Chr_Count_Text = mainServer_Chr.skeleton_Count_Text;
        Set_Panrent3();
        gem_Text.text = "100";
        coin_Text.text = "3000";
        mainServer_Chr.skeleton_Lv_Text.gameObject.SetActive(false);
        mainServer_Chr.skeleton_Count_Text.gameObject.SetActive(false);
        mainServer_Chr.skeleton_Image.color = mainServer_Chr.normal;
        mainServer_Chr.skeleton_Back_Image.color = mainServer_Chr.back_skeleton;
    }
    public void Shop_Merry()
    {
        current_Card = merry_Card;
        card_index = 10;
        what_Current_Chr_Level_Text = mainServer_Chr.merry_Lv_Text;
        what_Current_Chr_Count_Text = mainServer_Chr.merry_Count_Text;
        Set_Panrent3();
        gem_Text.text = "100";
        coin_Text.text = "3000";
        mainServer_Chr.merry_Lv_Text.gameObject.SetActive(false);
        mainServer_Chr.merry_Count_Text.gameObject.SetActive(false);
        mainServer_Chr.merry_Image.color = mainServer_Chr.normal;
        mainServer_Chr.merry_Back_Image.color = mainServer_Chr.back_home;
    }
    public void Shop_Duver()
    {
        current_Card = duver_Card;
        card_index = 11;
        what_Current_Chr_Level_Text = mainServer_Chr.duver_Lv_Text;
        what_Current_Chr_Count_Text = mainServer_Chr.duver_Count_Text;
        Set_Panrent3();
        gem_Text.text = "100";
        coin_Text.text = "3000";
        mainServer_Chr.duver_Lv_Text.gameObject.SetActive(false);
        mainServer_Chr.duver_Count_Text.gameObject.SetActive(false);
        mainServer_Chr.duver_Image.color = mainServer_Chr.normal;
        mainServer_Chr.duver_Back_Image.color = mainServer_Chr.back_home;
    }
    public void Shop_Durabel()
    {
        current_Card = durabel_Card;
        card_index = 12;
        what_Current_Chr_Level_Text = mainServer_Chr.durabel_Lv_Text;
        what_Current_Chr_Count_Text = mainServer_Chr.durabel_Count_Text;
        Set_Panrent3();
        gem_Text.text = "100";
        coin_Text.text = "3000";
        mainServer_Chr.durabel_Lv_Text.gameObject.SetActive(false);
        mainServer_Chr.durabel_Count_Text.gameObject.SetActive(false);
        mainServer_Chr.durabel_Image.color = mainServer_Chr.normal;
        mainServer_Chr.durabel_Back_Image.color = mainServer_Chr.back_home;
    }
    /// <summary>
    /// King, Queen and Princess write no prices, so gem_Text and coin_Text keep whatever an earlier
    /// shop call last wrote.
    /// </summary>
    public void Shop_King()
    {
        current_Card = king_Card;
        card_index = 13;
        what_Current_Chr_Level_Text = mainServer_Chr.king_Lv_Text;
        what_Current_Chr_Count_Text = mainServer_Chr.king_Count_Text;
        Set_Panrent3();
        mainServer_Chr.king_Lv_Text.gameObject.SetActive(false);
        mainServer_Chr.king_Count_Text.gameObject.SetActive(false);
        mainServer_Chr.king_Image.color = mainServer_Chr.normal;
        mainServer_Chr.king_Back_Image.color = mainServer_Chr.back_king;
    }
    public void Shop_Queen()
    {
        current_Card = queen_Card;
        card_index = 14;
        what_Current_Chr_Level_Text = mainServer_Chr.queen_Lv_Text;
        what_Current_Chr_Count_Text = mainServer_Chr.queen_Count_Text;
        Set_Panrent3();
        mainServer_Chr.queen_Lv_Text.gameObject.SetActive(false);
        mainServer_Chr.queen_Count_Text.gameObject.SetActive(false);
        mainServer_Chr.queen_Image.color = mainServer_Chr.normal;
        mainServer_Chr.queen_Back_Image.color = mainServer_Chr.back_king;
    }
    public void Shop_Princess()
    {
        current_Card = princess_Card;
        card_index = 15;
        what_Current_Chr_Level_Text = mainServer_Chr.princess_Lv_Text;
        what_Current_Chr_Count_Text = mainServer_Chr.princess_Count_Text;
        Set_Panrent3();
        mainServer_Chr.princess_Lv_Text.gameObject.SetActive(false);
        mainServer_Chr.princess_Count_Text.gameObject.SetActive(false);
        mainServer_Chr.princess_Image.color = mainServer_Chr.normal;
        mainServer_Chr.princess_Back_Image.color = mainServer_Chr.back_king;
    }

    /// <summary>
    /// Selects hero 0. The ordering matters: the old model is hidden first, this one is shown, and
    /// Chr_Detail runs last because it reads the card_index, current_Level and current_count set
    /// just above.
    /// </summary>
    public void Black_knight()
    {




        // If current_Chr is already this model, it is hidden and then shown again, so it stays
        // visible.
        current_Chr.SetActive(false);





        black_knight.SetActive(true);
        current_Chr = black_knight;
        current_Card = black_knight_Card;
        card_index = 0;
        // The level and the card count come from mainServer_Chr and are copied into this class's
        // own fields. The other fifteen hero methods follow the same steps with their own index,
        // model, card and values.
        current_Level = mainServer_Chr.black_knight_Level;
        current_count = mainServer_Chr.black_knight;
        Chr_Detail();
    }
    public void White_knight()
    {
        current_Chr.SetActive(false);
        white_knight.SetActive(true);
        current_Chr = white_knight;
        current_Card = white_knight_Card;
        card_index = 1;
        current_Level = mainServer_Chr.white_knight_Level;
        current_count = mainServer_Chr.white_knight;
        Chr_Detail();
    }
    public void King_knight()
    {
        current_Chr.SetActive(false);
        king_knight.SetActive(true);
        current_Chr = king_knight;
        current_Card = king_knight_Card;
        card_index = 2;
        current_Level = mainServer_Chr.king_knight_Level;
        current_count = mainServer_Chr.king_knight;
        Chr_Detail();
    }
    public void King_women_knigh()
    {
        current_Chr.SetActive(false);
        king_women_knigh.SetActive(true);
        current_Chr = king_women_knigh;
        current_Card = king_women_knigh_Card;
        card_index = 3;
        current_Level = mainServer_Chr.king_women_knigh_Level;
        current_count = mainServer_Chr.king_women_knigh;
        Chr_Detail();
    }
    public void King_Sentry()
    {
        current_Chr.SetActive(false);
        king_Sentry.SetActive(true);
        current_Chr = king_Sentry;
        current_Card = king_Sentry_Card;
        card_index = 4;
        current_Level = mainServer_Chr.king_Sentry_Level;
        current_count = mainServer_Chr.king_Sentry;
        Chr_Detail();
    }
    public void Skeleton_king()
    {
        current_Chr.SetActive(false);
        skeleton_king.SetActive(true);
        current_Chr = skeleton_king;
        current_Card = skeleton_king_Card;
        card_index = 5;
        current_Level = mainServer_Chr.skeleton_king_Level;
        current_count = mainServer_Chr.skeleton_king;
        Chr_Detail();
    }
    public void Skeleton_knight()
    {
        current_Chr.SetActive(false);
        skeleton_knight.SetActive(true);
        current_Chr = skeleton_knight;
        current_Card = skeleton_knight_Card;
        card_index = 6;
        current_Level = mainServer_Chr.skeleton_knight_Level;
        current_count = mainServer_Chr.skeleton_knight;
        Chr_Detail();
    }
    public void Skeleton_Sentry()
    {
        current_Chr.SetActive(false);
        skeleton_Sentry.SetActive(true);
        current_Chr = skeleton_Sentry;
        current_Card = skeleton_Sentry_Card;
        card_index = 7;
        current_Level = mainServer_Chr.skeleton_Sentry_Level;
        current_count = mainServer_Chr.skeleton_Sentry;
        Chr_Detail();

    }
    public void Grand()
    {
        current_Chr.SetActive(false);
        grand.SetActive(true);
        current_Chr = grand;
        current_Card = grand_Card;
        card_index = 8;
        current_Level = mainServer_Chr.grand_Level;
        current_count = mainServer_Chr.grand;
        Chr_Detail();
    }
    public void Skeleton()
    {
        current_Chr.SetActive(false);
        skeleton.SetActive(true);
        current_Chr = skeleton;
        current_Card = skeleton_Card;
        card_index = 9;
        current_Level = mainServer_Chr.skeleton_Level;
        current_count = mainServer_Chr.skeleton;
        Chr_Detail();
    }
    public void Merry()
    {
        current_Chr.SetActive(false);
        merry.SetActive(true);
        current_Chr = merry;
        current_Card = merry_Card;
        card_index = 10;
        current_Level = mainServer_Chr.merry_Level;
        current_count = mainServer_Chr.merry;
        Chr_Detail();
    }
    public void Duver()
    {
        current_Chr.SetActive(false);
        duver.SetActive(true);
        current_Chr = duver;
        current_Card = duver_Card;
        card_index = 11;
        current_Level = mainServer_Chr.duver_Level;
        current_count = mainServer_Chr.duver;
        Chr_Detail();
    }
    public void Durabel()
    {
        current_Chr.SetActive(false);
        durabel.SetActive(true);
        current_Chr = durabel;
        current_Card = durabel_Card;
        card_index = 12;
        current_Level = mainServer_Chr.durabel_Level;
        current_count = mainServer_Chr.durabel;
        Chr_Detail();

    }
    public void King()
    {
        current_Chr.SetActive(false);
        king.SetActive(true);
        current_Chr = king;
        current_Card = king_Card;
        card_index = 13;
        current_Level = mainServer_Chr.king_Level;
        current_count = mainServer_Chr.king;
        Chr_Detail();
    }
    public void Queen()
    {
        current_Chr.SetActive(false);
        queen.SetActive(true);
        current_Chr = queen;
        current_Card = queen_Card;
        card_index = 14;
        current_Level = mainServer_Chr.queen_Level;
        current_count = mainServer_Chr.queen;
        Chr_Detail();
    }
    public void Princess()
    {
        current_Chr.SetActive(false);
        princess.SetActive(true);
        current_Chr = princess;
        current_Card = princess_Card;
        card_index = 15;
        current_Level = mainServer_Chr.princess_Level;
        current_count = mainServer_Chr.princess;
        Chr_Detail();
    }


    /// <summary>
    /// Runs from Awake, either as the Initialize callback or directly. If the backend is still not
    /// initialized, it requests the intro scene; otherwise it does nothing.
    /// </summary>
    public void backendCallback()
    {
        if (BackEnd.Backend.IsInitialized)
        {
        }

        else
        {
            gameManager.MoveIntroScene();
        }
    }
}
