/*
 * Rewrites the text of a large set of UI Text labels to match the language code in
 * GameManager.gameManager.nation, and sets the gem price labels in a matching currency. Start
 * applies the current code once, but only for "en", "jp" and "zh_TW". Each public Change_ method
 * first stores its code. It then runs Translation_nation, which fetches each label's text from
 * GameManager.gameManager.menu by row number and language key. After that it copies the character
 * label's Bold or Normal style onto the other labels, moves one RectTransform and refreshes the
 * prices. Composite strings are built in the StringBuilder sb of the MainServer_Potion reference,
 * which is emptied after each use. The Save_ methods only write the code to PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every label and component reference below must be assigned before any Change_ method runs,
/// because Translation_nation and Change_FontStyle dereference them with no null checks. A single
/// missing reference throws a NullReferenceException at that point. Labels after it then stay in
/// the previous language, and in Translation_nation the closing CheckZero and
/// Check_Quset_And_Achievement calls never run.
/// </summary>
public class Translation : MonoBehaviour
{
    /// <summary>
    /// character is also the style source. Each Change_ method sets character.fontStyle first, and
    /// Change_FontStyle then copies that value to most other labels, so this field must be assigned
    /// before any of them.
    /// </summary>
    [HideInInspector]
    public Text shop, notice_Board, character, inventory, black_knight, white_knight, kings_Knight, kings_Female_Knight;
    [HideInInspector]
    public Text kings_Sentry, skeleton_king, skeleton_Knight, skeletal_Sentry, grand, skeleton, mary, duver, durabel, king;
    [HideInInspector]
    public Text queen, princess;
    /// <summary>
    /// Each _2 field gets the same string as its unsuffixed partner in one chained assignment. For
    /// example, black_knight and black_knight_2 both take row 17, and durabel and durabel_2 both
    /// take row 29.
    /// </summary>
    [HideInInspector]
    public Text black_knight_2, white_knight_2, kings_Knight_2, kings_Female_Knight_2;
    [HideInInspector]
    public Text kings_Sentry_2, skeleton_king_2, skeleton_Knight_2, skeletal_Sentry_2, grand_2, skeleton_2, mary_2, duver_2, durabel_2;
    [HideInInspector]
    public Text my_character, my_character_2;
    [HideInInspector]
    public Text character_Shop, character_Shop_2;
    /// <summary>
    /// Unlike most fields here, exit and exit_2 are not hidden in the Inspector. Translation_nation
    /// gives both the row 35 text, and Change_FontStyle restyles both.
    /// </summary>
    public Text exit, exit_2;
    [HideInInspector]
    public Text game_Start, map_of_the_tower, map_of_the_tower_2;
    [HideInInspector]
    public Text blue_potion, orange_potion, red_potion, rare_potion, rainbow_potion, setting, music, sFX, master_Volume, joystick, push;
    [HideInInspector]
    public Text coupon, coupon2, coupon_input_box, check;
    [HideInInspector]
    public Text language, language_2, review, google_Connection, logout;
    /// <summary>
    /// All fourteen or_ labels share row 86. They are filled by one chained assignment and restyled
    /// across three statements in Change_FontStyle.
    /// </summary>
    [HideInInspector]
    public Text or_1, or_2, or_3, or_4, or_5, or_6, or_7, or_8, or_9, or_10, or_11, or_12, or_13, or_14;
    [HideInInspector]
    public Text random_character, random_character_2, notice, notice_2, notice_3, notice_4, notice_5, notice_6, notice_7;
    /// <summary>
    /// Visible in the Inspector, unlike notice to notice_7. All eight notice labels still receive
    /// the same row 100 text.
    /// </summary>
    public Text notice_8;
    [HideInInspector]
    public Text cancel, cancel_2;
    /// <summary>
    /// Visible in the Inspector. It shares row 98 with cancel and cancel_2.
    /// </summary>
    public Text cancel_3;
    [HideInInspector]
    public Text Purchase;
    /// <summary>
    /// gem_1 to gem_8 all take row 56 and coin_1 to coin_8 all take row 55. These are menu texts.
    /// They are separate from the gem_100 to month_gem price labels, which Change_gem_money fills
    /// with fixed strings.
    /// </summary>
    [HideInInspector]
    public Text gem_1, gem_2, gem_3, gem_4, gem_5, gem_6, gem_7, gem_8, coin_1, coin_2, coin_3, coin_4, coin_5, coin_6, coin_7, coin_8;
    [HideInInspector]
    public Text item, item_2, hp_10_Recovery, hp_40_Recovery, hp_80_Recovery, hp_50p_Recovery, hp_100p_Recovery, Are_you_sure_buy;
    [HideInInspector]
    public Text etc, etc_2, gem_4_houres, coin_2_houres, map_2_houres, random_potion_houres, hidden_chr_box, hidden_chr_box_2;
    [HideInInspector]
    public Text normal_chr_box, normal_chr_box_2, random_character_3, random_character_4, king_Guard_Set, skeletons_Set;
    [HideInInspector]
    public Text king_Guard_Set_2, skeletons_Set_2, notice_board_content, my_ranking, Highest_Record, Number_of_attempts, Number_of_successes, probability_of_success;
    [HideInInspector]
    public Text update_cycle, level_up, number_remaining_until_next_level, nickname_Change, Use_once, Number_of_attempts_and_successes, Initialize_success_rate;
    [HideInInspector]
    public Text quest, achievement, only_one_purchase, thirty_Day_Package, per_day;
    /// <summary>
    /// All twelve reward_ labels take row 81. The seventeen process_ labels take row 82 and the
    /// thirteen challenge_ labels take row 138. Both of those groups are split across two chained
    /// statements, so a newly added label must join one of them.
    /// </summary>
    [HideInInspector]
    public Text reward, reward_2, reward_3, reward_4, reward_5, reward_6, reward_7, reward_8, reward_9, reward_10, reward_11, reward_12;
    [HideInInspector]
    public Text process, process_2, process_3, process_4, process_5, process_6, process_7, process_8, process_9, process_10, process_11, process_12;
    [HideInInspector]
    public Text process_13, process_14, process_15, process_16, process_17;
    [HideInInspector]
    public Text in_progress, in_progress_2, in_progress_3, in_progress_4, in_progress_5;
    [HideInInspector]
    public Text challenge, challenge_2, challenge_3, challenge_4, challenge_5, challenge_6, challenge_7, challenge_8, challenge_9;
    [HideInInspector]
    public Text challenge_10, challenge_11, challenge_12, challenge_13;
    [HideInInspector]
    public Text get_rewarded, get_rewarded_2, get_rewarded_3, get_rewarded_4;
    /// <summary>
    /// Its Check_Quset_And_Achievement method is the last call in Translation_nation. It runs only
    /// after every label above has been rewritten.
    /// </summary>
    [HideInInspector]
    public Achivement achivement;
    /// <summary>
    /// Supplies the StringBuilder sb that Translation_nation uses to build composite strings, and
    /// the CheckZero method it calls near the end. Translation_nation empties sb before its first
    /// use and again after each string it builds.
    /// </summary>
    [HideInInspector]
    public MainServer_Potion mainServer_Potion;
    /// <summary>
    /// Each Change_ method moves this transform. "en" uses one anchored position and "ko", "jp" and
    /// "zh_TW" share another.
    /// </summary>
    [HideInInspector]
    public RectTransform redone_RectTransform;
    [HideInInspector]
    public Text quest_1, quest_1_explanation, quest_2, quest_2_explanation, quest_3, quest_3_explanation, quest_4, quest_4_explanation, quest_5, quest_5_explanation;
    [HideInInspector]
    public Text looking_for_innocence, looking_for_innocence_2, looking_for_innocence_3, looking_for_innocence_4, looking_for_innocence_5;
    [HideInInspector]
    public Text looking_for_innocence_6, innocence_explnation, innocence_explnation_2, innocence_explnation_3, innocence_explnation_4, innocence_explnation_5, innocence_explnation_6;
    /// <summary>
    /// poisoned shows row 139 with the same numbered-suffix pattern. The six explanation labels are
    /// built from rows 140 and 141.
    /// </summary>
    [HideInInspector]
    public Text poisoned, poisoned_2, poisoned_3, poisoned_4, poisoned_5, poisoned_6, poisoned_explnation, poisoned_explnation_2, poisoned_explnation_3;
    [HideInInspector]
    public Text poisoned_explnation_4, poisoned_explnation_5, poisoned_explnation_6;
    /// <summary>
    /// Receives floor-range text in stage1_Text to stage11_Text only. The twelfth range goes to
    /// mainServer_Stage alone.
    /// </summary>
    [HideInInspector]
    public RankController rankController;
    [HideInInspector]
    public Text nickname_set, nickname_input_box, decide, decide_2;
    /// <summary>
    /// Filled only by Change_gem_money with literal currency strings, never from the menu table. In
    /// each currency branch, month_gem shows the same string as gem_1060.
    /// </summary>
    [HideInInspector]
    public Text gem_100, gem_312, gem_525, gem_1060, gem_3210, gem_5500, month_gem;
    [HideInInspector]
    public Text hpsystem, hpsystem_2, hpsystem_3;
    [HideInInspector]
    public Text yes, no, yes_2, no_2, yes_3, no_3, send, content, tellme, review_googleplay, enjoy;
    /// <summary>
    /// Visible in the Inspector. They take rows 178 and 179, and Change_FontStyle never restyles
    /// them.
    /// </summary>
    public Text exit_3, exit_content;
    /// <summary>
    /// Its stage1_floor to stage12_floor labels get the same floor-range strings as the rank
    /// controller. It alone receives the twelfth range.
    /// </summary>
    public MainServer_Stage mainServer_Stage;
    /// <summary>
    /// Picks a price set by exact match on the nation code. Only "ko" and "jp" have their own
    /// currency. Every other value, including "en", "zh_TW" and an empty string, falls into the USD
    /// branch.
    /// </summary>
    void Change_gem_money()
    {
        if (GameManager.gameManager.nation == "ko")
        {
            gem_100.text = "₩ 1,000";
            gem_312.text = "₩ 3,000";
            gem_525.text = "₩ 5,000";
            gem_1060.text = "₩ 11,000";
            gem_3210.text = "₩ 33,000";
            gem_5500.text = "₩ 55,000";
            month_gem.text = "₩ 11,000";
        }
        else if (GameManager.gameManager.nation == "jp")
        {
            gem_100.text = "¥ 100";
            gem_312.text = "¥ 290";
            gem_525.text = "¥ 490";
            gem_1060.text = "¥ 960";
            gem_3210.text = "¥ 2,940";
            gem_5500.text = "¥ 4,880";
            month_gem.text = "¥ 960";
        }
        else
        {
            gem_100.text = "USD 0.99";
            gem_312.text = "USD 2.49";
            gem_525.text = "USD 4.49";
            gem_1060.text = "USD 8.99";
            gem_3210.text = "USD 26.99";
            gem_5500.text = "USD 44.99";
            month_gem.text = "USD 8.99";
        }
    }
    /// <summary>
    /// Applies the language once when the object starts. GameManager.gameManager and its menu table
    /// must already be populated by then, because the Change_ methods read both.
    /// </summary>
    void Start()
    {
        switch (GameManager.gameManager.nation)
        {
            case "en":
                Change_En();
                break;
            case "jp":
                Change_Jp();
                break;
            case "zh_TW":
                Change_zh_TW();
                break;
            // For these values neither Translation_nation nor Change_gem_money runs. Every label,
            // price included, keeps the text it already holds.
            default: // "ko" , ""
                break;

        }
    }
    /// <summary>
    /// All four Change_ methods follow one order: store the code, rewrite texts, set the style
    /// source, spread the style, move the transform, then set prices.
    /// </summary>
    public void Change_Ko()
    {
        // Must come first. Translation_nation looks up the nation key on every row it reads, and
        // Change_gem_money branches on it.
        GameManager.gameManager.nation = "ko";
        Translation_nation();
        // Sets the style before Change_FontStyle, which copies character.fontStyle everywhere
        // else. Reversing these two lines would spread the previous language's style.
        character.fontStyle = FontStyle.Bold;
        Change_FontStyle();
        // anchoredPosition is a Vector2, so the Vector3 is converted implicitly and its z of
        // -0.953 is dropped. Only x -0.73 and y 0.094 take effect.
        redone_RectTransform.anchoredPosition = new Vector3(-0.73f, 0.094f, -0.953f);
        Change_gem_money();
    }
    /// <summary>
    /// Differs from Change_Ko only in the code it stores. That code makes Change_gem_money choose
    /// the yen strings.
    /// </summary>
    public void Change_Jp()
    {
        GameManager.gameManager.nation = "jp";
        Translation_nation();
        character.fontStyle = FontStyle.Bold;
        Change_FontStyle();
        redone_RectTransform.anchoredPosition = new Vector3(-0.73f, 0.094f, -0.953f);
        Change_gem_money();
    }
    /// <summary>
    /// The only Change_ method that sets Normal style, so after Change_FontStyle every listed label
    /// becomes non-bold. It is also the only one using the x -0.578, y 0.093 position; the z of
    /// -0.95 is dropped as in Change_Ko.
    /// </summary>
    public void Change_En()
    {
        GameManager.gameManager.nation = "en";
        Translation_nation();
        character.fontStyle = FontStyle.Normal;
        Change_FontStyle();
        redone_RectTransform.anchoredPosition = new Vector3(-0.578f, 0.093f, -0.95f);
        Change_gem_money();
    }
    /// <summary>
    /// Stores "zh_TW", which Change_gem_money treats like "en" and prices in USD.
    /// </summary>
    public void Change_zh_TW()
    {
        GameManager.gameManager.nation = "zh_TW";
        Translation_nation();
        character.fontStyle = FontStyle.Bold;
        Change_FontStyle();
        // Must run after Change_FontStyle, which sets google_Connection to the character label's
        // Bold style. Placed earlier, this Normal setting would be overwritten.
        google_Connection.fontStyle = FontStyle.Normal;
        redone_RectTransform.anchoredPosition = new Vector3(-0.73f, 0.094f, -0.953f);
        Change_gem_money();
    }
    /// <summary>
    /// Writes the PlayerPrefs key "nation" and nothing else. It changes neither
    /// GameManager.gameManager.nation nor any label, so switching the visible language still needs
    /// Change_Ko.
    /// </summary>
    public void Save_ko()
    {
        PlayerPrefs.SetString("nation", "ko");
    }
    /// <summary>
    /// Stores "jp" under the same key. It applies nothing until Change_Jp runs.
    /// </summary>
    public void Save_jp()
    {
        PlayerPrefs.SetString("nation", "jp");
    }
    /// <summary>
    /// Stores "zh_TW" under the same key. It applies nothing until Change_zh_TW runs.
    /// </summary>
    public void Save_zh_TW()
    {
        PlayerPrefs.SetString("nation", "zh_TW");
    }
    /// <summary>
    /// Stores "en" under the same key. It applies nothing until Change_En runs.
    /// </summary>
    public void Save_en()
    {
        PlayerPrefs.SetString("nation", "en");
    }
    /// <summary>
    /// Reads every label's text as menu[row][nation].ToString(), with the row chosen by integer
    /// index and the column by the current nation string. Plain labels take one row each, and
    /// labels sharing a row are set in one chained assignment. Composite labels are assembled in
    /// the shared builder. Two other components are then asked to re-check state. Nothing is
    /// cached, so each call re-reads the whole table.
    /// </summary>
    void Translation_nation()
    {
        exit_content.text = GameManager.gameManager.menu[179][GameManager.gameManager.nation].ToString();
        exit_3.text = GameManager.gameManager.menu[178][GameManager.gameManager.nation].ToString();
        enjoy.text = GameManager.gameManager.menu[168][GameManager.gameManager.nation].ToString();
        review_googleplay.text = GameManager.gameManager.menu[174][GameManager.gameManager.nation].ToString();
        tellme.text = GameManager.gameManager.menu[173][GameManager.gameManager.nation].ToString();
        content.text = GameManager.gameManager.menu[172][GameManager.gameManager.nation].ToString();
        send.text = GameManager.gameManager.menu[171][GameManager.gameManager.nation].ToString();
        // A chained assignment evaluates the lookup once and assigns the same string to every
        // label, from right to left.
        yes.text = yes_2.text = yes_3.text = GameManager.gameManager.menu[169][GameManager.gameManager.nation].ToString();
        no_2.text = no_3.text = no.text = GameManager.gameManager.menu[170][GameManager.gameManager.nation].ToString();
        shop.text = GameManager.gameManager.menu[122][GameManager.gameManager.nation].ToString();
        setting.text = GameManager.gameManager.menu[54][GameManager.gameManager.nation].ToString();
        logout.text = GameManager.gameManager.menu[53][GameManager.gameManager.nation].ToString();
        random_character.text = random_character_2.text = random_character_3.text = random_character_4.text = GameManager.gameManager.menu[69][GameManager.gameManager.nation].ToString();
        // All eight notice labels, including the Inspector-visible notice_8, share row 100.
        notice.text = notice_2.text = notice_3.text = notice_4.text = notice_5.text = notice_6.text = notice_7.text = notice_8.text = GameManager.gameManager.menu[100][GameManager.gameManager.nation].ToString();
        cancel.text = cancel_2.text = cancel_3.text = GameManager.gameManager.menu[98][GameManager.gameManager.nation].ToString();
        Purchase.text = GameManager.gameManager.menu[102][GameManager.gameManager.nation].ToString();
        notice_Board.text = GameManager.gameManager.menu[12][GameManager.gameManager.nation].ToString();
        character.text = GameManager.gameManager.menu[13][GameManager.gameManager.nation].ToString();
        inventory.text = GameManager.gameManager.menu[14][GameManager.gameManager.nation].ToString();
        black_knight.text = black_knight_2.text = GameManager.gameManager.menu[17][GameManager.gameManager.nation].ToString();
        white_knight.text = white_knight_2.text = GameManager.gameManager.menu[18][GameManager.gameManager.nation].ToString();
        kings_Knight.text = kings_Knight_2.text = GameManager.gameManager.menu[19][GameManager.gameManager.nation].ToString();
        kings_Female_Knight.text = kings_Female_Knight_2.text = GameManager.gameManager.menu[20][GameManager.gameManager.nation].ToString();
        kings_Sentry.text = kings_Sentry_2.text = GameManager.gameManager.menu[21][GameManager.gameManager.nation].ToString();
        skeleton_king.text = skeleton_king_2.text = GameManager.gameManager.menu[22][GameManager.gameManager.nation].ToString();
        skeleton_Knight.text = skeleton_Knight_2.text = GameManager.gameManager.menu[23][GameManager.gameManager.nation].ToString();
        skeletal_Sentry.text = skeletal_Sentry_2.text = GameManager.gameManager.menu[24][GameManager.gameManager.nation].ToString();
        grand.text = grand_2.text = GameManager.gameManager.menu[25][GameManager.gameManager.nation].ToString();
        skeleton.text = skeleton_2.text = GameManager.gameManager.menu[26][GameManager.gameManager.nation].ToString();
        mary.text = mary_2.text = GameManager.gameManager.menu[27][GameManager.gameManager.nation].ToString();
        duver.text = duver_2.text = GameManager.gameManager.menu[28][GameManager.gameManager.nation].ToString();
        durabel.text = durabel_2.text = GameManager.gameManager.menu[29][GameManager.gameManager.nation].ToString();
        king.text = GameManager.gameManager.menu[30][GameManager.gameManager.nation].ToString();
        queen.text = GameManager.gameManager.menu[31][GameManager.gameManager.nation].ToString();
        princess.text = GameManager.gameManager.menu[32][GameManager.gameManager.nation].ToString();
        character_Shop.text = character_Shop_2.text = GameManager.gameManager.menu[34][GameManager.gameManager.nation].ToString();
        exit.text = exit_2.text = GameManager.gameManager.menu[35][GameManager.gameManager.nation].ToString();
        game_Start.text = GameManager.gameManager.menu[36][GameManager.gameManager.nation].ToString();
        map_of_the_tower.text = map_of_the_tower_2.text = GameManager.gameManager.menu[38][GameManager.gameManager.nation].ToString();
        blue_potion.text = GameManager.gameManager.menu[39][GameManager.gameManager.nation].ToString();
        orange_potion.text = GameManager.gameManager.menu[40][GameManager.gameManager.nation].ToString();
        red_potion.text = GameManager.gameManager.menu[41][GameManager.gameManager.nation].ToString();
        rare_potion.text = GameManager.gameManager.menu[42][GameManager.gameManager.nation].ToString();
        rainbow_potion.text = GameManager.gameManager.menu[43][GameManager.gameManager.nation].ToString();
        music.text = GameManager.gameManager.menu[44][GameManager.gameManager.nation].ToString();
        sFX.text = GameManager.gameManager.menu[45][GameManager.gameManager.nation].ToString();
        master_Volume.text = GameManager.gameManager.menu[46][GameManager.gameManager.nation].ToString();
        joystick.text = GameManager.gameManager.menu[47][GameManager.gameManager.nation].ToString();
        push.text = GameManager.gameManager.menu[48][GameManager.gameManager.nation].ToString();
        coupon.text = coupon2.text = GameManager.gameManager.menu[49][GameManager.gameManager.nation].ToString();
        language.text = language_2.text = GameManager.gameManager.menu[50][GameManager.gameManager.nation].ToString();
        review.text = GameManager.gameManager.menu[51][GameManager.gameManager.nation].ToString();
        google_Connection.text = GameManager.gameManager.menu[52][GameManager.gameManager.nation].ToString();
        // All fourteen or_ labels receive the single row 86 string.
        or_1.text = or_2.text = or_3.text = or_4.text = or_5.text = or_6.text = or_7.text = or_8.text = or_9.text = or_10.text = or_11.text = or_12.text = or_13.text = or_14.text = GameManager.gameManager.menu[86][GameManager.gameManager.nation].ToString();
        gem_1.text = gem_2.text = gem_3.text = gem_4.text = gem_5.text = gem_6.text = gem_7.text = gem_8.text = GameManager.gameManager.menu[56][GameManager.gameManager.nation].ToString();
        coin_1.text = coin_2.text = coin_3.text = coin_4.text = coin_5.text = coin_6.text = coin_7.text = coin_8.text = GameManager.gameManager.menu[55][GameManager.gameManager.nation].ToString();
        item.text = item_2.text = GameManager.gameManager.menu[125][GameManager.gameManager.nation].ToString();
        hp_10_Recovery.text = GameManager.gameManager.menu[117][GameManager.gameManager.nation].ToString();
        hp_40_Recovery.text = GameManager.gameManager.menu[118][GameManager.gameManager.nation].ToString();
        hp_80_Recovery.text = GameManager.gameManager.menu[119][GameManager.gameManager.nation].ToString();
        hp_50p_Recovery.text = GameManager.gameManager.menu[120][GameManager.gameManager.nation].ToString();
        hp_100p_Recovery.text = GameManager.gameManager.menu[121][GameManager.gameManager.nation].ToString();
        Are_you_sure_buy.text = GameManager.gameManager.menu[104][GameManager.gameManager.nation].ToString();
        my_character.text = my_character_2.text = GameManager.gameManager.menu[33][GameManager.gameManager.nation].ToString();
        etc.text = etc_2.text = GameManager.gameManager.menu[68][GameManager.gameManager.nation].ToString();
        gem_4_houres.text = GameManager.gameManager.menu[58][GameManager.gameManager.nation].ToString();
        coin_2_houres.text = GameManager.gameManager.menu[59][GameManager.gameManager.nation].ToString();
        map_2_houres.text = GameManager.gameManager.menu[60][GameManager.gameManager.nation].ToString();
        random_potion_houres.text = GameManager.gameManager.menu[57][GameManager.gameManager.nation].ToString();
        coupon_input_box.text = GameManager.gameManager.menu[131][GameManager.gameManager.nation].ToString();
        check.text = GameManager.gameManager.menu[130][GameManager.gameManager.nation].ToString();
        hidden_chr_box.text = hidden_chr_box_2.text = GameManager.gameManager.menu[70][GameManager.gameManager.nation].ToString();
        normal_chr_box.text = normal_chr_box_2.text = GameManager.gameManager.menu[71][GameManager.gameManager.nation].ToString();
        king_Guard_Set.text = king_Guard_Set_2.text = GameManager.gameManager.menu[84][GameManager.gameManager.nation].ToString();
        skeletons_Set.text = skeletons_Set_2.text = GameManager.gameManager.menu[85][GameManager.gameManager.nation].ToString();
        // Empties the builder before its first use here, since sb belongs to MainServer_Potion and
        // may already hold text from elsewhere.
        mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);
        // Joins rows 9, 10 and 11 with a blank line between each. With texts A, B and C the notice
        // board shows "A\n\nB\n\nC".
        mainServer_Potion.sb.Append(GameManager.gameManager.menu[9][GameManager.gameManager.nation].ToString());
        mainServer_Potion.sb.Append("\n\n");
        mainServer_Potion.sb.Append(GameManager.gameManager.menu[10][GameManager.gameManager.nation].ToString());
        mainServer_Potion.sb.Append("\n\n");
        mainServer_Potion.sb.Append(GameManager.gameManager.menu[11][GameManager.gameManager.nation].ToString());
        notice_board_content.text = mainServer_Potion.sb.ToString();
        // Clearing after every ToString keeps the next composite from starting with leftover text.
        mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);
        my_ranking.text = GameManager.gameManager.menu[89][GameManager.gameManager.nation].ToString();
        Highest_Record.text = GameManager.gameManager.menu[90][GameManager.gameManager.nation].ToString();
        Number_of_attempts.text = GameManager.gameManager.menu[91][GameManager.gameManager.nation].ToString();
        Number_of_successes.text = GameManager.gameManager.menu[92][GameManager.gameManager.nation].ToString();
        probability_of_success.text = GameManager.gameManager.menu[93][GameManager.gameManager.nation].ToString();
        update_cycle.text = GameManager.gameManager.menu[88][GameManager.gameManager.nation].ToString();
        level_up.text = GameManager.gameManager.menu[72][GameManager.gameManager.nation].ToString();
        number_remaining_until_next_level.text = GameManager.gameManager.menu[80][GameManager.gameManager.nation].ToString();
        nickname_Change.text = GameManager.gameManager.menu[61][GameManager.gameManager.nation].ToString();
        Use_once.text = GameManager.gameManager.menu[64][GameManager.gameManager.nation].ToString();
        Number_of_attempts_and_successes.text = GameManager.gameManager.menu[63][GameManager.gameManager.nation].ToString();
        Initialize_success_rate.text = GameManager.gameManager.menu[62][GameManager.gameManager.nation].ToString();
        quest.text = GameManager.gameManager.menu[83][GameManager.gameManager.nation].ToString();
        achievement.text = GameManager.gameManager.menu[135][GameManager.gameManager.nation].ToString();
        only_one_purchase.text = GameManager.gameManager.menu[66][GameManager.gameManager.nation].ToString();
        thirty_Day_Package.text = GameManager.gameManager.menu[67][GameManager.gameManager.nation].ToString();
        per_day.text = GameManager.gameManager.menu[65][GameManager.gameManager.nation].ToString();
        reward.text = reward_2.text = reward_3.text = reward_4.text = reward_5.text = reward_6.text = reward_7.text = reward_8.text = reward_9.text = reward_10.text = reward_11.text = reward_12.text = GameManager.gameManager.menu[81][GameManager.gameManager.nation].ToString();
        process.text = process_2.text = process_3.text = process_4.text = process_5.text = process_6.text = process_7.text = process_8.text = process_9.text = process_10.text = GameManager.gameManager.menu[82][GameManager.gameManager.nation].ToString();
        // Continues the row 82 assignment for process_11 to process_17. Both statements must use
        // the same row for all seventeen labels to match.
        process_11.text = process_12.text = process_13.text = process_14.text = process_15.text = process_16.text = process_17.text = GameManager.gameManager.menu[82][GameManager.gameManager.nation].ToString();
        in_progress.text = in_progress_2.text = in_progress_3.text = in_progress_4.text = in_progress_5.text = GameManager.gameManager.menu[137][GameManager.gameManager.nation].ToString();
        challenge.text = challenge_2.text = challenge_3.text = challenge_4.text = challenge_5.text = challenge_6.text = challenge_7.text = challenge_8.text = challenge_9.text = GameManager.gameManager.menu[138][GameManager.gameManager.nation].ToString();
        // Continues the row 138 assignment for challenge_10 to challenge_13.
        challenge_10.text = challenge_11.text = challenge_12.text = challenge_13.text = GameManager.gameManager.menu[138][GameManager.gameManager.nation].ToString();
        get_rewarded.text = get_rewarded_2.text = get_rewarded_3.text = get_rewarded_4.text = GameManager.gameManager.menu[101][GameManager.gameManager.nation].ToString();

        // Each title row is paired with its explanation row as described at the field
        // declarations. Changing one row here without its partner would mismatch a title and its
        // text.
        quest_1.text = GameManager.gameManager.menu[144][GameManager.gameManager.nation].ToString();
        quest_1_explanation.text = GameManager.gameManager.menu[8][GameManager.gameManager.nation].ToString();
        quest_2.text = GameManager.gameManager.menu[6][GameManager.gameManager.nation].ToString();
        quest_2_explanation.text = GameManager.gameManager.menu[7][GameManager.gameManager.nation].ToString();
        quest_3.text = GameManager.gameManager.menu[145][GameManager.gameManager.nation].ToString();
        quest_3_explanation.text = GameManager.gameManager.menu[146][GameManager.gameManager.nation].ToString();
        quest_4.text = GameManager.gameManager.menu[147][GameManager.gameManager.nation].ToString();
        quest_4_explanation.text = GameManager.gameManager.menu[148][GameManager.gameManager.nation].ToString();
        quest_5.text = GameManager.gameManager.menu[149][GameManager.gameManager.nation].ToString();
        quest_5_explanation.text = GameManager.gameManager.menu[150][GameManager.gameManager.nation].ToString();
        looking_for_innocence.text = GameManager.gameManager.menu[2][GameManager.gameManager.nation].ToString();
        // Builds the numbered titles by appending a digit directly, with no separator. If row 2
        // read "Title", looking_for_innocence_2 would show "Title2" and looking_for_innocence_6
        // "Title6".
        mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);
        mainServer_Potion.sb.Append(GameManager.gameManager.menu[2][GameManager.gameManager.nation].ToString());
        mainServer_Potion.sb.Append("2");
        looking_for_innocence_2.text = mainServer_Potion.sb.ToString();
        mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);
        mainServer_Potion.sb.Append(GameManager.gameManager.menu[2][GameManager.gameManager.nation].ToString());
        mainServer_Potion.sb.Append("3");

        looking_for_innocence_3.text = mainServer_Potion.sb.ToString();
        mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);
        mainServer_Potion.sb.Append(GameManager.gameManager.menu[2][GameManager.gameManager.nation].ToString());
        mainServer_Potion.sb.Append("4");

        looking_for_innocence_4.text = mainServer_Potion.sb.ToString();
        mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);
        mainServer_Potion.sb.Append(GameManager.gameManager.menu[2][GameManager.gameManager.nation].ToString());
        mainServer_Potion.sb.Append("5");

        looking_for_innocence_5.text = mainServer_Potion.sb.ToString();
        mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);
        mainServer_Potion.sb.Append(GameManager.gameManager.menu[2][GameManager.gameManager.nation].ToString());
        mainServer_Potion.sb.Append("6");

        looking_for_innocence_6.text = mainServer_Potion.sb.ToString();
        mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);

        // Same numbered pattern on row 139 for poisoned_2 to poisoned_6. The unsuffixed poisoned
        // label gets the plain row text.
        poisoned.text = GameManager.gameManager.menu[139][GameManager.gameManager.nation].ToString();
        mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);
        mainServer_Potion.sb.Append(GameManager.gameManager.menu[139][GameManager.gameManager.nation].ToString());
        mainServer_Potion.sb.Append("2");
        poisoned_2.text = mainServer_Potion.sb.ToString();
        mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);
        mainServer_Potion.sb.Append(GameManager.gameManager.menu[139][GameManager.gameManager.nation].ToString());
        mainServer_Potion.sb.Append("3");
        poisoned_3.text = mainServer_Potion.sb.ToString();
        mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);
        mainServer_Potion.sb.Append(GameManager.gameManager.menu[139][GameManager.gameManager.nation].ToString());
        mainServer_Potion.sb.Append("4");
        poisoned_4.text = mainServer_Potion.sb.ToString();
        mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);
        mainServer_Potion.sb.Append(GameManager.gameManager.menu[139][GameManager.gameManager.nation].ToString());
        mainServer_Potion.sb.Append("5");
        poisoned_5.text = mainServer_Potion.sb.ToString();
        mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);
        mainServer_Potion.sb.Append(GameManager.gameManager.menu[139][GameManager.gameManager.nation].ToString());
        mainServer_Potion.sb.Append("6");
        poisoned_6.text = mainServer_Potion.sb.ToString();
        mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);
        mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);


        // Each explanation is row 142, then a literal number, then row 143, with no spaces added.
        // Any spacing around the number must come from the menu texts themselves. The six labels
        // use 10, 30, 50, 100, 300 and 999 in order.
        mainServer_Potion.sb.Append(GameManager.gameManager.menu[142][GameManager.gameManager.nation].ToString());
        mainServer_Potion.sb.Append("10");
        mainServer_Potion.sb.Append(GameManager.gameManager.menu[143][GameManager.gameManager.nation].ToString());
        innocence_explnation.text = mainServer_Potion.sb.ToString();
        mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);
        mainServer_Potion.sb.Append(GameManager.gameManager.menu[142][GameManager.gameManager.nation].ToString());
        mainServer_Potion.sb.Append("30");
        mainServer_Potion.sb.Append(GameManager.gameManager.menu[143][GameManager.gameManager.nation].ToString());
        innocence_explnation_2.text = mainServer_Potion.sb.ToString();
        mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);
        mainServer_Potion.sb.Append(GameManager.gameManager.menu[142][GameManager.gameManager.nation].ToString());
        mainServer_Potion.sb.Append("50");
        mainServer_Potion.sb.Append(GameManager.gameManager.menu[143][GameManager.gameManager.nation].ToString());
        innocence_explnation_3.text = mainServer_Potion.sb.ToString();
        mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);
        mainServer_Potion.sb.Append(GameManager.gameManager.menu[142][GameManager.gameManager.nation].ToString());
        mainServer_Potion.sb.Append("100");
        mainServer_Potion.sb.Append(GameManager.gameManager.menu[143][GameManager.gameManager.nation].ToString());
        innocence_explnation_4.text = mainServer_Potion.sb.ToString();
        mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);
        mainServer_Potion.sb.Append(GameManager.gameManager.menu[142][GameManager.gameManager.nation].ToString());
        mainServer_Potion.sb.Append("300");
        mainServer_Potion.sb.Append(GameManager.gameManager.menu[143][GameManager.gameManager.nation].ToString());
        innocence_explnation_5.text = mainServer_Potion.sb.ToString();
        mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);
        mainServer_Potion.sb.Append(GameManager.gameManager.menu[142][GameManager.gameManager.nation].ToString());
        mainServer_Potion.sb.Append("999");
        mainServer_Potion.sb.Append(GameManager.gameManager.menu[143][GameManager.gameManager.nation].ToString());
        innocence_explnation_6.text = mainServer_Potion.sb.ToString();
        mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);
        mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);

        // Same three-part pattern for the poisoned explanations, using rows 140 and 141 around the
        // same six numbers.
        mainServer_Potion.sb.Append(GameManager.gameManager.menu[140][GameManager.gameManager.nation].ToString());
        mainServer_Potion.sb.Append("10");
        mainServer_Potion.sb.Append(GameManager.gameManager.menu[141][GameManager.gameManager.nation].ToString());
        poisoned_explnation.text = mainServer_Potion.sb.ToString();
        mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);
        mainServer_Potion.sb.Append(GameManager.gameManager.menu[140][GameManager.gameManager.nation].ToString());
        mainServer_Potion.sb.Append("30");
        mainServer_Potion.sb.Append(GameManager.gameManager.menu[141][GameManager.gameManager.nation].ToString());
        poisoned_explnation_2.text = mainServer_Potion.sb.ToString();
        mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);
        mainServer_Potion.sb.Append(GameManager.gameManager.menu[140][GameManager.gameManager.nation].ToString());
        mainServer_Potion.sb.Append("50");
        mainServer_Potion.sb.Append(GameManager.gameManager.menu[141][GameManager.gameManager.nation].ToString());
        poisoned_explnation_3.text = mainServer_Potion.sb.ToString();
        mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);
        mainServer_Potion.sb.Append(GameManager.gameManager.menu[140][GameManager.gameManager.nation].ToString());
        mainServer_Potion.sb.Append("100");
        mainServer_Potion.sb.Append(GameManager.gameManager.menu[141][GameManager.gameManager.nation].ToString());
        poisoned_explnation_4.text = mainServer_Potion.sb.ToString();
        mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);
        mainServer_Potion.sb.Append(GameManager.gameManager.menu[140][GameManager.gameManager.nation].ToString());
        mainServer_Potion.sb.Append("300");
        mainServer_Potion.sb.Append(GameManager.gameManager.menu[141][GameManager.gameManager.nation].ToString());
        poisoned_explnation_5.text = mainServer_Potion.sb.ToString();
        mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);
        mainServer_Potion.sb.Append(GameManager.gameManager.menu[140][GameManager.gameManager.nation].ToString());
        mainServer_Potion.sb.Append("999");
        mainServer_Potion.sb.Append(GameManager.gameManager.menu[141][GameManager.gameManager.nation].ToString());
        poisoned_explnation_6.text = mainServer_Potion.sb.ToString();
        mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);

        // Each floor-range label is a literal range followed directly by row 87. The first range
        // covers floors 1 to 4. The next ten each span eight floors (5 ~ 12 through 77 ~ 84), and
        // the last covers 85 to 89.
        mainServer_Potion.sb.Append("1 ~ 4");
        mainServer_Potion.sb.Append(GameManager.gameManager.menu[87][GameManager.gameManager.nation].ToString());
        // The chained assignment writes one string to both the rank controller label and the stage
        // label for the same range.
        rankController.stage1_Text.text = mainServer_Stage.stage1_floor.text = mainServer_Potion.sb.ToString();
        mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);

        mainServer_Potion.sb.Append("5 ~ 12");
        mainServer_Potion.sb.Append(GameManager.gameManager.menu[87][GameManager.gameManager.nation].ToString());
        rankController.stage2_Text.text = mainServer_Stage.stage2_floor.text = mainServer_Potion.sb.ToString();
        mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);

        mainServer_Potion.sb.Append("13 ~ 20");
        mainServer_Potion.sb.Append(GameManager.gameManager.menu[87][GameManager.gameManager.nation].ToString());
        rankController.stage3_Text.text = mainServer_Stage.stage3_floor.text = mainServer_Potion.sb.ToString();
        mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);

        mainServer_Potion.sb.Append("21 ~ 28");
        mainServer_Potion.sb.Append(GameManager.gameManager.menu[87][GameManager.gameManager.nation].ToString());
        rankController.stage4_Text.text = mainServer_Stage.stage4_floor.text = mainServer_Potion.sb.ToString();
        mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);

        mainServer_Potion.sb.Append("29 ~ 36");
        mainServer_Potion.sb.Append(GameManager.gameManager.menu[87][GameManager.gameManager.nation].ToString());
        rankController.stage5_Text.text = mainServer_Stage.stage5_floor.text = mainServer_Potion.sb.ToString();
        mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);

        mainServer_Potion.sb.Append("37 ~ 44");
        mainServer_Potion.sb.Append(GameManager.gameManager.menu[87][GameManager.gameManager.nation].ToString());
        rankController.stage6_Text.text = mainServer_Stage.stage6_floor.text = mainServer_Potion.sb.ToString();
        mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);

        mainServer_Potion.sb.Append("45 ~ 52");
        mainServer_Potion.sb.Append(GameManager.gameManager.menu[87][GameManager.gameManager.nation].ToString());
        rankController.stage7_Text.text = mainServer_Stage.stage7_floor.text = mainServer_Potion.sb.ToString();
        mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);

        mainServer_Potion.sb.Append("53 ~ 60");
        mainServer_Potion.sb.Append(GameManager.gameManager.menu[87][GameManager.gameManager.nation].ToString());
        rankController.stage8_Text.text = mainServer_Stage.stage8_floor.text = mainServer_Potion.sb.ToString();
        mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);

        mainServer_Potion.sb.Append("61 ~ 68");
        mainServer_Potion.sb.Append(GameManager.gameManager.menu[87][GameManager.gameManager.nation].ToString());
        rankController.stage9_Text.text = mainServer_Stage.stage9_floor.text = mainServer_Potion.sb.ToString();
        mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);

        mainServer_Potion.sb.Append("69 ~ 76");
        mainServer_Potion.sb.Append(GameManager.gameManager.menu[87][GameManager.gameManager.nation].ToString());
        rankController.stage10_Text.text = mainServer_Stage.stage10_floor.text = mainServer_Potion.sb.ToString();
        mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);

        mainServer_Potion.sb.Append("77 ~ 84");
        mainServer_Potion.sb.Append(GameManager.gameManager.menu[87][GameManager.gameManager.nation].ToString());
        rankController.stage11_Text.text = mainServer_Stage.stage11_floor.text = mainServer_Potion.sb.ToString();
        mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);

        // The twelfth range goes only to mainServer_Stage.stage12_floor. The rank controller is
        // written for stages 1 to 11 only.
        mainServer_Potion.sb.Append("85 ~ 89");
        mainServer_Potion.sb.Append(GameManager.gameManager.menu[87][GameManager.gameManager.nation].ToString());
        mainServer_Stage.stage12_floor.text = mainServer_Potion.sb.ToString();
        mainServer_Potion.sb.Remove(0, mainServer_Potion.sb.Length);

        // nickname_set and nickname_input_box take rows 105 and 106. decide and decide_2 share row
        // 107.
        nickname_set.text = GameManager.gameManager.menu[105][GameManager.gameManager.nation].ToString();
        nickname_input_box.text = GameManager.gameManager.menu[106][GameManager.gameManager.nation].ToString();
        decide.text = decide_2.text = GameManager.gameManager.menu[107][GameManager.gameManager.nation].ToString();
        // The three hpsystem labels take rows 157 to 159. Change_FontStyle does not restyle them.
        hpsystem.text = GameManager.gameManager.menu[157][GameManager.gameManager.nation].ToString();
        hpsystem_2.text = GameManager.gameManager.menu[158][GameManager.gameManager.nation].ToString();
        hpsystem_3.text = GameManager.gameManager.menu[159][GameManager.gameManager.nation].ToString();
        // Both calls come after every label has been written and after the caller stored the new
        // nation code.
        mainServer_Potion.CheckZero();
        achivement.Check_Quset_And_Achievement();
    }
    /// <summary>
    /// Copies character.fontStyle onto each label it lists, so the caller must set that style
    /// first. Labels it leaves out keep their current style. These include exit_3, exit_content,
    /// enjoy, send, the hpsystem labels, the looking_for_innocence and poisoned groups, and the
    /// price labels. Being public, it can also be called alone to re-sync styles without changing
    /// any text.
    /// </summary>
    public void Change_FontStyle()
    {
        // The quest titles and explanations follow the same style as every other listed label.
        // Change_zh_TW's Normal override applies to google_Connection only.
        quest_5_explanation.fontStyle = quest_4_explanation.fontStyle = quest_3_explanation.fontStyle = quest_2_explanation.fontStyle = quest_1_explanation.fontStyle = character.fontStyle;

        quest_5.fontStyle = quest_4.fontStyle = quest_3.fontStyle = quest_2.fontStyle = quest_1.fontStyle = character.fontStyle;

        get_rewarded_4.fontStyle = get_rewarded_3.fontStyle = get_rewarded_2.fontStyle = get_rewarded.fontStyle = character.fontStyle;

        in_progress_5.fontStyle = in_progress_4.fontStyle = in_progress_3.fontStyle = in_progress_2.fontStyle = in_progress.fontStyle = character.fontStyle;

        // The thirteen challenge_ labels are split over three statements. A new challenge label
        // would need adding to one of them as well as to Translation_nation.
        challenge_13.fontStyle = challenge_12.fontStyle = challenge_11.fontStyle = challenge_10.fontStyle = challenge_9.fontStyle = character.fontStyle;
        challenge_8.fontStyle = challenge_7.fontStyle = challenge_6.fontStyle = challenge_5.fontStyle = challenge_4.fontStyle = character.fontStyle;
        challenge_3.fontStyle = challenge_2.fontStyle = challenge.fontStyle = character.fontStyle;

        // The seventeen process_ labels are covered across four statements, matching the two text
        // assignments in Translation_nation.
        process_17.fontStyle = process_16.fontStyle = process_15.fontStyle = process_14.fontStyle = process_13.fontStyle = character.fontStyle;
        process_12.fontStyle = process_11.fontStyle = process_10.fontStyle = process_9.fontStyle = process_8.fontStyle = character.fontStyle;
        process_7.fontStyle = process_6.fontStyle = process_5.fontStyle = process_4.fontStyle = process_3.fontStyle = character.fontStyle;
        process_2.fontStyle = process.fontStyle = character.fontStyle;

        // All twelve reward_ labels are restyled across three statements.
        reward_12.fontStyle = reward_11.fontStyle = reward_10.fontStyle = reward_9.fontStyle = reward_8.fontStyle = character.fontStyle;
        reward_7.fontStyle = reward_6.fontStyle = reward_5.fontStyle = reward_4.fontStyle = reward_3.fontStyle = character.fontStyle;
        reward_2.fontStyle = reward.fontStyle = character.fontStyle;

        only_one_purchase.fontStyle = character.fontStyle;
        achievement.fontStyle = character.fontStyle;
        quest.fontStyle = character.fontStyle;
        Initialize_success_rate.fontStyle = character.fontStyle;
        Number_of_attempts_and_successes.fontStyle = character.fontStyle;
        Use_once.fontStyle = character.fontStyle;
        nickname_Change.fontStyle = character.fontStyle;
        number_remaining_until_next_level.fontStyle = character.fontStyle;
        level_up.fontStyle = character.fontStyle;
        update_cycle.fontStyle = character.fontStyle;
        probability_of_success.fontStyle = character.fontStyle;
        Number_of_successes.fontStyle = character.fontStyle;
        Number_of_attempts.fontStyle = character.fontStyle;
        Highest_Record.fontStyle = character.fontStyle;
        my_ranking.fontStyle = character.fontStyle;
        skeletons_Set_2.fontStyle = skeletons_Set.fontStyle = king_Guard_Set_2.fontStyle = king_Guard_Set.fontStyle = character.fontStyle;
        normal_chr_box_2.fontStyle = hidden_chr_box_2.fontStyle = normal_chr_box.fontStyle = hidden_chr_box.fontStyle = character.fontStyle;
        check.fontStyle = coupon_input_box.fontStyle = character.fontStyle;
        etc_2.fontStyle = etc.fontStyle = character.fontStyle;
        my_character_2.fontStyle = my_character.fontStyle = character.fontStyle;
        Are_you_sure_buy.fontStyle = character.fontStyle;
        item_2.fontStyle = item.fontStyle = character.fontStyle;
        coin_8.fontStyle = coin_7.fontStyle = coin_6.fontStyle = coin_5.fontStyle = coin_4.fontStyle = character.fontStyle;
        coin_3.fontStyle = coin_2.fontStyle = coin_1.fontStyle = character.fontStyle;
        gem_8.fontStyle = gem_7.fontStyle = gem_6.fontStyle = gem_5.fontStyle = gem_4.fontStyle = character.fontStyle;
        gem_3.fontStyle = gem_2.fontStyle = gem_1.fontStyle = character.fontStyle;
        // All fourteen or_ labels are restyled across three statements.
        or_14.fontStyle = or_13.fontStyle = or_12.fontStyle = or_11.fontStyle = or_10.fontStyle = character.fontStyle;
        or_9.fontStyle = or_8.fontStyle = or_7.fontStyle = or_6.fontStyle = or_5.fontStyle = character.fontStyle;
        or_4.fontStyle = or_3.fontStyle = or_2.fontStyle = or_1.fontStyle = character.fontStyle;
        // Change_zh_TW resets google_Connection to Normal right after this method returns.
        google_Connection.fontStyle = character.fontStyle;
        review.fontStyle = character.fontStyle;
        language_2.fontStyle = language.fontStyle = character.fontStyle;
        coupon2.fontStyle = coupon.fontStyle = character.fontStyle;
        push.fontStyle = character.fontStyle;
        joystick.fontStyle = character.fontStyle;
        master_Volume.fontStyle = character.fontStyle;
        sFX.fontStyle = character.fontStyle;
        music.fontStyle = character.fontStyle;
        rainbow_potion.fontStyle = character.fontStyle;
        rare_potion.fontStyle = character.fontStyle;
        red_potion.fontStyle = character.fontStyle;
        orange_potion.fontStyle = character.fontStyle;
        blue_potion.fontStyle = character.fontStyle;
        map_of_the_tower_2.fontStyle = map_of_the_tower.fontStyle = character.fontStyle;
        game_Start.fontStyle = character.fontStyle;
        exit_2.fontStyle = exit.fontStyle = character.fontStyle;
        character_Shop_2.fontStyle = character_Shop.fontStyle = character.fontStyle;
        princess.fontStyle = queen.fontStyle = character.fontStyle;
        no_3.fontStyle = no_2.fontStyle = no.fontStyle = character.fontStyle;
        king.fontStyle = character.fontStyle;
        durabel_2.fontStyle = durabel.fontStyle = character.fontStyle;
        duver_2.fontStyle = duver.fontStyle = character.fontStyle;
        mary_2.fontStyle = mary.fontStyle = character.fontStyle;
        skeleton_2.fontStyle = skeleton.fontStyle = character.fontStyle;
        grand_2.fontStyle = grand.fontStyle = character.fontStyle;
        skeletal_Sentry_2.fontStyle = skeletal_Sentry.fontStyle = character.fontStyle;
        skeleton_Knight_2.fontStyle = skeleton_Knight.fontStyle = character.fontStyle;
        skeleton_king_2.fontStyle = skeleton_king.fontStyle = character.fontStyle;
        kings_Sentry_2.fontStyle = kings_Sentry.fontStyle = character.fontStyle;
        kings_Female_Knight_2.fontStyle = kings_Female_Knight.fontStyle = character.fontStyle;
        kings_Knight_2.fontStyle = kings_Knight.fontStyle = character.fontStyle;
        white_knight_2.fontStyle = white_knight.fontStyle = character.fontStyle;
        black_knight_2.fontStyle = black_knight.fontStyle = character.fontStyle;
        yes_3.fontStyle = yes_2.fontStyle = yes.fontStyle = character.fontStyle;
        inventory.fontStyle = character.fontStyle;
        decide_2.fontStyle = decide.fontStyle = character.fontStyle;
        Purchase.fontStyle = character.fontStyle;
        // All three cancel labels and all eight notice labels are restyled, including the
        // Inspector-visible cancel_3 and notice_8.
        cancel_3.fontStyle = cancel_2.fontStyle = cancel.fontStyle = character.fontStyle;
        notice_8.fontStyle = notice_7.fontStyle = notice_6.fontStyle = notice_5.fontStyle = notice_4.fontStyle = character.fontStyle;
        notice_3.fontStyle = notice_2.fontStyle = notice.fontStyle = character.fontStyle;
        random_character_4.fontStyle = random_character_3.fontStyle = random_character_2.fontStyle = random_character.fontStyle = character.fontStyle;
        nickname_input_box.fontStyle = nickname_set.fontStyle = character.fontStyle;
        logout.fontStyle = character.fontStyle;
        setting.fontStyle = character.fontStyle;
        shop.fontStyle = character.fontStyle;
    }
}
