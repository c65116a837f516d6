/*
 * Runs a ranking screen with one tab for HP and one for each of stages 1 to 11. Each tab handler
 * dims the tab that was open, lights its own, fills the player's panel from local data, stores a
 * leaderboard id in currrent_rank_uuid and then calls Rank_Set. Rank_Set asks the Backend service
 * for the player's place and the board's top rows, writes names, places and scores into fixed
 * labels, and looks up the top three players to show a matching hero from rank_Animation. The
 * current_ fields record the open tab, which Current_Off dims and which also decides how Rank_Set
 * writes scores. Text is built in the StringBuilder owned by mainServer_Chr and emptied after each
 * use.
 */
using System.Collections.Generic;
using UnityEngine;
using BackEnd;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;

/// <summary>
/// A Unity component whose public fields are never reassigned by this code, so each reference,
/// hidden from the Inspector or not, must be set before Start runs. Start already opens the HP tab
/// and loads its board, which touches the HP tab, the player panel and the board labels.
/// </summary>
public class RankController : MonoBehaviour
{

    /// <summary>
    /// Holds three sets of hero objects, one per podium place: the plain names for first place and
    /// the _2 and _3 names for second and third.
    /// </summary>
    [HideInInspector] public Rank_Animation rank_Animation;
    /// <summary>
    /// Read only for hp_amount, whose text becomes the best value on the HP tab.
    /// </summary>
    [HideInInspector] public MainServer mainServer;
    /// <summary>
    /// Supplies the two highlight colors color_Innder_On and whight, and the per-stage best time
    /// labels that the stage tabs take their times from.
    /// </summary>
    [HideInInspector] public MainServer_Stage mainServer_Stage;
    /// <summary>
    /// Supplies the player's character JSON, which holds the per-stage attempt and success counts,
    /// and the shared StringBuilder sb used to build score and rate text.
    /// </summary>
    [HideInInspector] public MainServer_Chr mainServer_Chr;

    /// <summary>
    /// Player panel labels. rank_TEXT gets the player's place on the open board from the server,
    /// while the other four come from local values.
    /// </summary>
    [HideInInspector] public Text rank_TEXT; 
    [HideInInspector] public Text bestTime; 
    [HideInInspector] public Text challenge_Count; 
    [HideInInspector] public Text success_Count; 
    [HideInInspector] public Text success_Probability; 

    /// <summary>
    /// Outline color for the open tab. The three colors below dim a closed tab's outline, inner
    /// fill and caption, and the open state takes its fill and caption colors from
    /// mainServer_Stage.
    /// </summary>
    private Color outline_Color_On = new Color(0.6117f, 0.5686f, 0.5137f);
    private Color outline_Color_Off = new Color(0.2431f, 0.2274f, 0.2039f);
    private Color inline_Color_Off = new Color(0.0901f, 0.0862f, 0.0823f);
    private Color text_Color_Off = new Color(0.333f, 0.333f, 0.333f);
    /// <summary>
    /// Each tab is an outline image, an inner image and a caption, and its handler recolors all
    /// three to mark the tab as open.
    /// </summary>
    [HideInInspector] public Image Hp_Outline;
    [HideInInspector] public Image Hp_Inline;
    [HideInInspector] public Text Hp_Text;

    [HideInInspector] public Image stage1_Outline;
    [HideInInspector] public Image stage1_Inline;
    [HideInInspector] public Text stage1_Text;

    [HideInInspector] public Image stage2_Outline;
    [HideInInspector] public Image stage2_Inline;
    [HideInInspector] public Text stage2_Text;

    [HideInInspector] public Image stage3_Outline;
    [HideInInspector] public Image stage3_Inline;
    [HideInInspector] public Text stage3_Text;

    [HideInInspector] public Image stage4_Outline;
    [HideInInspector] public Image stage4_Inline;
    [HideInInspector] public Text stage4_Text;

    [HideInInspector] public Image stage5_Outline;
    [HideInInspector] public Image stage5_Inline;
    [HideInInspector] public Text stage5_Text;

    [HideInInspector] public Image stage6_Outline;
    [HideInInspector] public Image stage6_Inline;
    [HideInInspector] public Text stage6_Text;

    [HideInInspector] public Image stage7_Outline;
    [HideInInspector] public Image stage7_Inline;
    [HideInInspector] public Text stage7_Text;

    [HideInInspector] public Image stage8_Outline;
    [HideInInspector] public Image stage8_Inline;
    [HideInInspector] public Text stage8_Text;

    /// <summary>
    /// The stage 9 to 11 tab parts lack HideInInspector, so unlike the others they appear in the
    /// Inspector. The code uses them the same way.
    /// </summary>
    public Image stage9_Outline;
    public Image stage9_Inline;
    public Text stage9_Text;

    public Image stage10_Outline;
    public Image stage10_Inline;
    public Text stage10_Text;

    public Image stage11_Outline;
    public Image stage11_Inline;
    public Text stage11_Text;

    /// <summary>
    /// The three parts of the open tab. Current_Off dims them, each handler then points them at its
    /// own tab, and Rank_Set compares current_Text with Hp_Text to choose how it writes scores.
    /// </summary>
    private Image current_Outline;
    private Image current_Inline;
    private Text current_Text;


    /// <summary>
    /// Name and score labels for places 1 to 10, filled from rows 0 to 9 of the board answer.
    /// </summary>
    [HideInInspector] public Text rank_1_nickname;
    [HideInInspector] public Text rank_1_score;
    [HideInInspector] public Text rank_2_nickname;
    [HideInInspector] public Text rank_2_score;
    [HideInInspector] public Text rank_3_nickname;
    [HideInInspector] public Text rank_3_score;
    [HideInInspector] public Text rank_4_nickname;
    [HideInInspector] public Text rank_4_score;
    [HideInInspector] public Text rank_5_nickname;
    [HideInInspector] public Text rank_5_score;
    [HideInInspector] public Text rank_6_nickname;
    [HideInInspector] public Text rank_6_score;
    [HideInInspector] public Text rank_7_nickname;
    [HideInInspector] public Text rank_7_score;
    [HideInInspector] public Text rank_8_nickname;
    [HideInInspector] public Text rank_8_score;
    [HideInInspector] public Text rank_9_nickname;
    [HideInInspector] public Text rank_9_score;
    [HideInInspector] public Text rank_10_nickname;
    [HideInInspector] public Text rank_10_score;
    /// <summary>
    /// Id of the leaderboard that Rank_Set queries. Each tab handler writes a fixed id here just
    /// before calling it, and it is stored as an ObscuredString from the anti-cheat library.
    /// </summary>
    private ObscuredString currrent_rank_uuid;


    /// <summary>
    /// Place-number labels exist only for places 4 to 10, so this code writes no place number for
    /// the top three.
    /// </summary>
    [HideInInspector] public Text rank_4;
    [HideInInspector] public Text rank_5;
    [HideInInspector] public Text rank_6;
    [HideInInspector] public Text rank_7;
    [HideInInspector] public Text rank_8;
    [HideInInspector] public Text rank_9;
    [HideInInspector] public Text rank_10;
    /// <summary>
    /// Hero objects shown for the top three by the last Rank_Set, kept so the next call can switch
    /// them off. They stay null until a hero is first shown.
    /// </summary>
    private GameObject current_rank_chr_1;
    private GameObject current_rank_chr_2;
    private GameObject current_rank_chr_3;


    /// <summary>
    /// A second nickname label for each of the top three, given the same text and font style as the
    /// matching rank_N_nickname.
    /// </summary>
    [HideInInspector] public Text rank_1_nickname_UpPoistion;
    [HideInInspector] public Text rank_2_nickname_UpPoistion;
    [HideInInspector]  public Text rank_3_nickname_UpPoistion;

    /// <summary>
    /// Points the open tab at HP before the first Rank_Hp. Rank_Hp begins with Current_Off, which
    /// recolors whatever the current fields point at, and without these lines they would still be
    /// null.
    /// </summary>
    void Start()
    {
        current_Outline = Hp_Outline;
        current_Inline = Hp_Inline;
        current_Text = Hp_Text;

        bestTime.text = mainServer.hp_amount.text;

        Rank_Hp();
    }

    /// <summary>
    /// Returns true as soon as one character is in the Unicode OtherLetter category. That category
    /// covers Hangul syllables and also other uncased scripts such as CJK ideographs, while Latin
    /// letters and digits do not count. An empty string gives false, and Rank_Set uses the result
    /// to choose a bold font.
    /// </summary>
    public bool IsHangul(string input)
    {
        var charArray = input.ToCharArray();
        foreach (var charCur in charArray) {
            if (char.GetUnicodeCategory(charCur) == System.Globalization.UnicodeCategory.OtherLetter) {
                return true;
            }
        }
        return false;
    }
   
    /// <summary>
    /// One field of row i of an answer's rows, or empty where the request failed or has no such
    /// row (a board of fewer than ten players, a nickname or hero lookup that found no one).
    /// </summary>
    private string Rank_Row(BackendReturnObject bro, int i, string field, string type)
    {
        var json = bro.GetReturnValuetoJSON();
        // The success test runs first, so a failed answer's rows are never indexed, and the row
        // bound turns a short board into empty text instead of reading past the rows. For example,
        // with 4 ranked players, i = 4 to 9 give empty strings and slots 5 to 10 go blank.
        return bro.IsSuccess() && i < json["rows"].Count ? json["rows"][i][field][type].ToString() : string.Empty;
    }

    /// <summary>
    /// Fills the whole board for the leaderboard in currrent_rank_uuid, so every caller must set
    /// that field first. Slots past the rows the board has (fewer than ten ranked players, or a
    /// failed request) are left empty, and so are the top three's heroes.
    /// </summary>
    private void Rank_Set()
    {

        // If this call fails, the player's own rank shows "-". The top-ten slots below are left
        // empty instead.
        var bro = Backend.Rank.GetMyRank(currrent_rank_uuid);
        // Only row 0 of GetMyRank's answer is read, and its rank value is shown as returned.
        if (bro.IsSuccess())
            rank_TEXT.text = bro.GetReturnValuetoJSON()["rows"][0]["rank"]["N"].ToString();
        else
            rank_TEXT.text = "-";

        // One request fetches the board rows in order, and the rest of Rank_Set reads this answer
        // through Rank_Row, so row i fills place i + 1. Eight server calls run one after another:
        // GetMyRank, this one, and two for each of the top three.
        var bro_1 = Backend.Rank.GetRankByUuid(currrent_rank_uuid);
        // 닉네임

        rank_1_nickname.text = Rank_Row(bro_1, 0, "nickname", "S");
        // Names with any OtherLetter character go bold and all others go normal. The else branch
        // matters because the same labels are reused across tabs and would otherwise keep the
        // previous board's bold style.
        if (IsHangul(rank_1_nickname.text))
            rank_1_nickname.fontStyle = FontStyle.Bold;
        else
            rank_1_nickname.fontStyle = FontStyle.Normal;
        // The duplicate label copies the text written just above, so it must come after that line.
        // Its style is computed again from the same text and therefore matches.
        rank_1_nickname_UpPoistion.text = rank_1_nickname.text;
        if (IsHangul(rank_1_nickname_UpPoistion.text))
            rank_1_nickname_UpPoistion.fontStyle = FontStyle.Bold;
        else
            rank_1_nickname_UpPoistion.fontStyle = FontStyle.Normal;


        rank_2_nickname.text = Rank_Row(bro_1, 1, "nickname", "S");
        if (IsHangul(rank_2_nickname.text))
            rank_2_nickname.fontStyle = FontStyle.Bold;
        else
            rank_2_nickname.fontStyle = FontStyle.Normal;
        rank_2_nickname_UpPoistion.text = rank_2_nickname.text;
        if (IsHangul(rank_2_nickname_UpPoistion.text))
            rank_2_nickname_UpPoistion.fontStyle = FontStyle.Bold;
        else
            rank_2_nickname_UpPoistion.fontStyle = FontStyle.Normal;


        rank_3_nickname.text = Rank_Row(bro_1, 2, "nickname", "S");
        if (IsHangul(rank_3_nickname.text))
            rank_3_nickname.fontStyle = FontStyle.Bold;
        else
            rank_3_nickname.fontStyle = FontStyle.Normal;
        rank_3_nickname_UpPoistion.text = rank_3_nickname.text;
        if (IsHangul(rank_3_nickname_UpPoistion.text))
            rank_3_nickname_UpPoistion.fontStyle = FontStyle.Bold;
        else
            rank_3_nickname_UpPoistion.fontStyle = FontStyle.Normal;


        // Places 4 to 10 have one name label each and follow the same bold rule.
        rank_4_nickname.text = Rank_Row(bro_1, 3, "nickname", "S");
        if (IsHangul(rank_4_nickname.text))
            rank_4_nickname.fontStyle = FontStyle.Bold;
        else
            rank_4_nickname.fontStyle = FontStyle.Normal;

        rank_5_nickname.text = Rank_Row(bro_1, 4, "nickname", "S");
        if (IsHangul(rank_5_nickname.text))
            rank_5_nickname.fontStyle = FontStyle.Bold;
        else
            rank_5_nickname.fontStyle = FontStyle.Normal;

        rank_6_nickname.text = Rank_Row(bro_1, 5, "nickname", "S");
        if (IsHangul(rank_6_nickname.text))
            rank_6_nickname.fontStyle = FontStyle.Bold;
        else
            rank_6_nickname.fontStyle = FontStyle.Normal;

        rank_7_nickname.text = Rank_Row(bro_1, 6, "nickname", "S");
        if (IsHangul(rank_7_nickname.text))
            rank_7_nickname.fontStyle = FontStyle.Bold;
        else
            rank_7_nickname.fontStyle = FontStyle.Normal;

        rank_8_nickname.text = Rank_Row(bro_1, 7, "nickname", "S");
        if (IsHangul(rank_8_nickname.text))
            rank_8_nickname.fontStyle = FontStyle.Bold;
        else
            rank_8_nickname.fontStyle = FontStyle.Normal;

        rank_9_nickname.text = Rank_Row(bro_1, 8, "nickname", "S");
        if (IsHangul(rank_9_nickname.text))
            rank_9_nickname.fontStyle = FontStyle.Bold;
        else
            rank_9_nickname.fontStyle = FontStyle.Normal;

        rank_10_nickname.text = Rank_Row(bro_1, 9, "nickname", "S");
        if (IsHangul(rank_10_nickname.text))
            rank_10_nickname.fontStyle = FontStyle.Bold;
        else
            rank_10_nickname.fontStyle = FontStyle.Normal;

        // Place numbers for places 4 to 10 come from each row's own rank field in rows 3 to 9, not
        // from the slot index.
        rank_4.text = Rank_Row(bro_1, 3, "rank", "N");
        rank_5.text = Rank_Row(bro_1, 4, "rank", "N");
        rank_6.text = Rank_Row(bro_1, 5, "rank", "N");
        rank_7.text = Rank_Row(bro_1, 6, "rank", "N");
        rank_8.text = Rank_Row(bro_1, 7, "rank", "N");
        rank_9.text = Rank_Row(bro_1, 8, "rank", "N");
        rank_10.text = Rank_Row(bro_1, 9, "rank", "N");

        // 1. "1" : gameindate을 닉네임을 통해서 받아옴
        var bro_1_gameindate = Backend.Social.GetGamerIndateByNickname (rank_1_nickname.text);
       
        // 2. 1번에서 받아온 gameindate를 가지고 bro_1_ok_character에 character 정보 받아옴
        var bro_1_ok_character = Backend.GameInfo.GetPublicContentsByGamerIndate("Public_Info", Rank_Row(bro_1_gameindate, 0, "inDate", "S"));
        // The hero code is read from row 0 of the Public_Info contents of the player whose inDate
        // the nickname lookup returned. If that answer fails or has no row, Rank_Row gives an
        // empty code.
        ObscuredString chr_current_1 = Rank_Row(bro_1_ok_character, 0, "current_character", "N");

        // Second and third place repeat the same two lookups, each keyed by the nickname just
        // written to its label, so the labels must be filled before these calls.
        var bro_2_gameindate = Backend.Social.GetGamerIndateByNickname(rank_2_nickname.text);
        var bro_2_ok_character = Backend.GameInfo.GetPublicContentsByGamerIndate("Public_Info", Rank_Row(bro_2_gameindate, 0, "inDate", "S"));
        ObscuredString chr_current_2 = Rank_Row(bro_2_ok_character, 0, "current_character", "N");

        var bro_3_gameindate = Backend.Social.GetGamerIndateByNickname(rank_3_nickname.text);
        var bro_3_ok_character = Backend.GameInfo.GetPublicContentsByGamerIndate("Public_Info", Rank_Row(bro_3_gameindate, 0, "inDate", "S"));
        ObscuredString chr_current_3 = Rank_Row(bro_3_ok_character, 0, "current_character", "N");

        // 시간

        if (current_Text != Hp_Text)
        {
            // Any tab other than HP writes each score as a time, while the HP tab writes scores as
            // returned. The choice rests on current_Text, which the tab handler sets before
            // calling Rank_Set.
            Text score_Outside = null;
            // Runs for all ten slots whether or not the board has that many rows, so every score
            // label is overwritten on each call.
            for (int i = 0; i < 10; i++)
            {
                // The shared builder mainServer_Chr.sb is reused for each row and emptied after
                // each one, so it must be empty when the loop starts.
                // A row the board does not have leaves the builder, and so its score label, empty.
                string score_1 = Rank_Row(bro_1, i, "score", "N");
                // Only non-empty score text is parsed, because float.Parse would throw on an empty
                // string.
                if (score_1 != string.Empty)
                {
                    // The score is treated as seconds with a fractional part and is parsed with
                    // the current culture's number format.
                    ObscuredFloat time_1 = float.Parse(score_1);

                    // Whole minutes: the cast truncates first and the division is between
                    // integers, so 125.5 seconds gives 125 / 60 = 2.
                    ObscuredFloat time_1_Min = (int)time_1 / 60;

                    // The format pads to at least two digits, so 2 is written as 02.
                    mainServer_Chr.sb.Append(string.Format("{0:00}", time_1_Min));
                    mainServer_Chr.sb.Append(":");
                    // Seconds left over after the minutes: with 125.5, this is 125 - 2 * 60 = 5,
                    // written as 05.
                    mainServer_Chr.sb.Append(string.Format("{0:00}", ((int)time_1 - time_1_Min * 60)));
                    mainServer_Chr.sb.Append(":");
                    // The fraction is written to five places. 0.5 formats as .50000 because #
                    // drops the leading zero, and Substring(1) removes the point, so 125.5 ends up
                    // as 02:05:50000.
                    mainServer_Chr.sb.Append(string.Format("{0:#.00000}", (time_1 - (int)time_1)).Substring(1));
                }

                // Maps the loop index to its place's score label. Every i from 0 to 9 has a case,
                // so score_Outside is set before it is used.
                switch (i)
                {
                    case 0:
                        score_Outside = rank_1_score;
                        break;
                    case 1:
                        score_Outside = rank_2_score;
                        break;
                    case 2:
                        score_Outside = rank_3_score;
                        break;
                    case 3:
                        score_Outside = rank_4_score;
                        break;
                    case 4:
                        score_Outside = rank_5_score;
                        break;
                    case 5:
                        score_Outside = rank_6_score;
                        break;
                    case 6:
                        score_Outside = rank_7_score;
                        break;
                    case 7:
                        score_Outside = rank_8_score;
                        break;
                    case 8:
                        score_Outside = rank_9_score;
                        break;
                    case 9:
                        score_Outside = rank_10_score;
                        break;
                }
                // Writes the built time, or an empty string for a missing row.
                score_Outside.text = mainServer_Chr.sb.ToString();
                // Removing the full length empties the builder for the next row and for any later
                // user of mainServer_Chr.sb.
                mainServer_Chr.sb.Remove(0, mainServer_Chr.sb.Length);
            }
        }
        else
        {
            // On the HP tab the raw score text goes straight to each label, and rows the board
            // lacks give empty text.
            rank_1_score.text = Rank_Row(bro_1, 0, "score", "N");
            rank_2_score.text = Rank_Row(bro_1, 1, "score", "N");
            rank_3_score.text = Rank_Row(bro_1, 2, "score", "N");
            rank_4_score.text = Rank_Row(bro_1, 3, "score", "N");
            rank_5_score.text = Rank_Row(bro_1, 4, "score", "N");
            rank_6_score.text = Rank_Row(bro_1, 5, "score", "N");
            rank_7_score.text = Rank_Row(bro_1, 6, "score", "N");
            rank_8_score.text = Rank_Row(bro_1, 7, "score", "N");
            rank_9_score.text = Rank_Row(bro_1, 8, "score", "N");
            rank_10_score.text = Rank_Row(bro_1, 9, "score", "N");
        }


        // 캐릭터

        if(current_rank_chr_1 != null)
        {
            // Heroes from the previous board are hidden first, so only this board's top three stay
            // active.
            current_rank_chr_1.SetActive(false);
            current_rank_chr_2.SetActive(false);
            current_rank_chr_3.SetActive(false);
        }

        // Each code from 0 to 15 picks one of sixteen first-place hero objects, turns it on and
        // records it for the next call. An empty code or any other value matches no case and turns
        // nothing on.
        switch (chr_current_1)
        {
            case "0":
                rank_Animation.black_knight.SetActive(true);
                current_rank_chr_1 = rank_Animation.black_knight;
                break;
            case "1":
                rank_Animation.white_knight.SetActive(true);
                current_rank_chr_1 = rank_Animation.white_knight;
                break;
            case "2":
                rank_Animation.king_knight.SetActive(true);
                current_rank_chr_1 = rank_Animation.king_knight;
                break;
            case "3":
                rank_Animation.king_women_knigh.SetActive(true);
                current_rank_chr_1 = rank_Animation.king_women_knigh;
                break;
            case "4":
                rank_Animation.king_Sentry.SetActive(true);
                current_rank_chr_1 = rank_Animation.king_Sentry;
                break;
            case "5":
                rank_Animation.skeleton_king.SetActive(true);
                current_rank_chr_1 = rank_Animation.skeleton_king;
                break;
            case "6":
                rank_Animation.skeleton_knight.SetActive(true);
                current_rank_chr_1 = rank_Animation.skeleton_knight;
                break;
            case "7":
                rank_Animation.skeleton_Sentry.SetActive(true);
                current_rank_chr_1 = rank_Animation.skeleton_Sentry;
                break;
            case "8":
                rank_Animation.grand.SetActive(true);
                current_rank_chr_1 = rank_Animation.grand;
                break;
            case "9":
                rank_Animation.skeleton.SetActive(true);
                current_rank_chr_1 = rank_Animation.skeleton;
                break;
            case "10":
                rank_Animation.merry.SetActive(true);
                current_rank_chr_1 = rank_Animation.merry;
                break;
            case "11":
                rank_Animation.duver.SetActive(true);
                current_rank_chr_1 = rank_Animation.duver;
                break;
            case "12":
                rank_Animation.durabel.SetActive(true);
                current_rank_chr_1 = rank_Animation.durabel;
                break;
            case "13":
                rank_Animation.king.SetActive(true);
                current_rank_chr_1 = rank_Animation.king;
                break;
            case "14":
                rank_Animation.queen.SetActive(true);
                current_rank_chr_1 = rank_Animation.queen;
                break;
            case "15":
                rank_Animation.princess.SetActive(true);
                current_rank_chr_1 = rank_Animation.princess;
                break;
        }

        // The same code table for second place, using the _2 objects.
        switch (chr_current_2)
        {
            case "0":
                rank_Animation.black_knight_2.SetActive(true);
                current_rank_chr_2 = rank_Animation.black_knight_2;
                break;
            case "1":
                rank_Animation.white_knight_2.SetActive(true);
                current_rank_chr_2 = rank_Animation.white_knight_2;
                break;
            case "2":
                rank_Animation.king_knight_2.SetActive(true);
                current_rank_chr_2 = rank_Animation.king_knight_2;
                break;
            case "3":
                rank_Animation.king_women_knigh_2.SetActive(true);
                current_rank_chr_2 = rank_Animation.king_women_knigh_2;
                break;
            case "4":
                rank_Animation.king_Sentry_2.SetActive(true);
                current_rank_chr_2 = rank_Animation.king_Sentry_2;
                break;
            case "5":
                rank_Animation.skeleton_king_2.SetActive(true);
                current_rank_chr_2 = rank_Animation.skeleton_king_2;
                break;
            case "6":
                rank_Animation.skeleton_knight_2.SetActive(true);
                current_rank_chr_2 = rank_Animation.skeleton_knight_2;
                break;
            case "7":
                rank_Animation.skeleton_Sentry_2.SetActive(true);
                current_rank_chr_2 = rank_Animation.skeleton_Sentry_2;
                break;
            case "8":
                rank_Animation.grand_2.SetActive(true);
                current_rank_chr_2 = rank_Animation.grand_2;
                break;
            case "9":
                rank_Animation.skeleton_2.SetActive(true);
                current_rank_chr_2 = rank_Animation.skeleton_2;
                break;
            case "10":
                rank_Animation.merry_2.SetActive(true);
                current_rank_chr_2 = rank_Animation.merry_2;
                break;
            case "11":
                rank_Animation.duver_2.SetActive(true);
                current_rank_chr_2 = rank_Animation.duver_2;
                break;
            case "12":
                rank_Animation.durabel_2.SetActive(true);
                current_rank_chr_2 = rank_Animation.durabel_2;
                break;
            case "13":
                rank_Animation.king_2.SetActive(true);
                current_rank_chr_2 = rank_Animation.king_2;
                break;
            case "14":
                rank_Animation.queen_2.SetActive(true);
                current_rank_chr_2 = rank_Animation.queen_2;
                break;
            case "15":
                rank_Animation.princess_2.SetActive(true);
                current_rank_chr_2 = rank_Animation.princess_2;
                break;
        }

        // The same code table for third place, using the _3 objects.
        switch (chr_current_3)
        {
            case "0":
                rank_Animation.black_knight_3.SetActive(true);
                current_rank_chr_3 = rank_Animation.black_knight_3;
                break;
            case "1":
                rank_Animation.white_knight_3.SetActive(true);
                current_rank_chr_3 = rank_Animation.white_knight_3;
                break;
            case "2":
                rank_Animation.king_knight_3.SetActive(true);
                current_rank_chr_3 = rank_Animation.king_knight_3;
                break;
            case "3":
                rank_Animation.king_women_knigh_3.SetActive(true);
                current_rank_chr_3 = rank_Animation.king_women_knigh_3;
                break;
            case "4":
                rank_Animation.king_Sentry_3.SetActive(true);
                current_rank_chr_3 = rank_Animation.king_Sentry_3;
                break;
            case "5":
                rank_Animation.skeleton_king_3.SetActive(true);
                current_rank_chr_3 = rank_Animation.skeleton_king_3;
                break;
            case "6":
                rank_Animation.skeleton_knight_3.SetActive(true);
                current_rank_chr_3 = rank_Animation.skeleton_knight_3;
                break;
            case "7":
                rank_Animation.skeleton_Sentry_3.SetActive(true);
                current_rank_chr_3 = rank_Animation.skeleton_Sentry_3;
                break;
            case "8":
                rank_Animation.grand_3.SetActive(true);
                current_rank_chr_3 = rank_Animation.grand_3;
                break;
            case "9":
                rank_Animation.skeleton_3.SetActive(true);
                current_rank_chr_3 = rank_Animation.skeleton_3;
                break;
            case "10":
                rank_Animation.merry_3.SetActive(true);
                current_rank_chr_3 = rank_Animation.merry_3;
                break;
            case "11":
                rank_Animation.duver_3.SetActive(true);
                current_rank_chr_3 = rank_Animation.duver_3;
                break;
            case "12":
                rank_Animation.durabel_3.SetActive(true);
                current_rank_chr_3 = rank_Animation.durabel_3;
                break;
            case "13":
                rank_Animation.king_3.SetActive(true);
                current_rank_chr_3 = rank_Animation.king_3;
                break;
            case "14":
                rank_Animation.queen_3.SetActive(true);
                current_rank_chr_3 = rank_Animation.queen_3;
                break;
            case "15":
                rank_Animation.princess_3.SetActive(true);
                current_rank_chr_3 = rank_Animation.princess_3;
                break;
        }
    }


    /// <summary>
    /// Dims the tab recorded in the current fields. Every tab handler calls this before lighting
    /// its own tab, so the previously open tab goes dark first.
    /// </summary>
    private void Current_Off()
    {
        current_Outline.color = outline_Color_Off;
        current_Inline.color = inline_Color_Off;
        current_Text.color = text_Color_Off;
    }

    #region public void Rank_Hp()

    /// <summary>
    /// Opens the HP board. Unlike the stage tabs, its best value comes from mainServer.hp_amount
    /// and its counts are fixed values rather than stored data.
    /// </summary>
    public void Rank_Hp() 
    {
        Current_Off();

        Hp_Outline.color = outline_Color_On;
        // The open-state fill and caption colors come from mainServer_Stage, so every tab uses the
        // same highlight.
        Hp_Inline.color = mainServer_Stage.color_Innder_On;
        Hp_Text.color = mainServer_Stage.whight;

        // Recorded after Current_Off and before Rank_Set, so the next handler dims this tab and
        // Rank_Set sees current_Text equal to Hp_Text and writes scores unformatted.
        current_Outline = Hp_Outline;
        current_Inline = Hp_Inline;
        current_Text = Hp_Text;

        // The best value is whatever text mainServer.hp_amount shows at the moment of the call.
        bestTime.text = mainServer.hp_amount.text;

        // Board id for the HP ranking, written right before Rank_Set reads it.
        currrent_rank_uuid = "04b674b0-fe82-11e8-95b7-a558d0f8fb5d";
        Rank_Set();

        // No attempt or success counts are kept for this tab, so the panel shows zeros and X for
        // the rate.
        challenge_Count.text = "0";
        success_Count.text = "0";
        success_Probability.text = "X";
    }

    #endregion

    #region public void Rank_Stage1()

    /// <summary>
    /// Opens the stage 1 board: lights its tab, fills the best time, attempt and success counts and
    /// success rate from local data, then loads the board.
    /// </summary>
    public void Rank_Stage1() 
    {
        Current_Off();

        // The tab is lit before the current fields move to it, and its three parts take the shared
        // open colors.
        stage1_Outline.color = outline_Color_On;
        stage1_Inline.color = mainServer_Stage.color_Innder_On;
        stage1_Text.color = mainServer_Stage.whight;

        current_Outline = stage1_Outline;
        current_Inline = stage1_Inline;
        current_Text = stage1_Text;

        // The stage label reads exactly BEST TIME until a time exists, and any other text is
        // expected to carry the time at a fixed position.
        if (mainServer_Stage.stage1_BestTime.text != "BEST TIME")
        {
            // Keeps the eight characters starting at index 10, so any label text other than BEST
            // TIME must be at least 18 characters long or Substring throws.
            bestTime.text = mainServer_Stage.stage1_BestTime.text.Substring(10, 8);
        }
        else
        {
            // With no recorded time, the panel shows a zero time.
            bestTime.text = "00:00:00";
        }

        // Counts come from row 0 of the player's character JSON, inside entry 0 of
        // challenge_success_count, under keys that contain the stage number.
        challenge_Count.text = mainServer_Chr.character["rows"][0]["challenge_success_count"][0]["stage_1_challenge_Count"]["N"].ToString();
        success_Count.text = mainServer_Chr.character["rows"][0]["challenge_success_count"][0]["stage_1_success_Count"]["N"].ToString();
        // Rate as a percentage: 3 successes out of 12 attempts gives 25, shown as "25.00%". Both
        // texts must parse as floats; with no attempt yet the rate is 0.
        ObscuredFloat success_probability = challenge_Count.text == "0" ? 0 : (float.Parse(success_Count.text) / float.Parse(challenge_Count.text)) * 100;
        mainServer_Chr.sb.Append(success_probability.ToString("F2"));
        mainServer_Chr.sb.Append("%");
        success_Probability.text = mainServer_Chr.sb.ToString();
        // Emptying the builder here leaves it clear for Rank_Set's score loop, which appends to it
        // straight away.
        mainServer_Chr.sb.Remove(0, mainServer_Chr.sb.Length);

        // The stage 1 board id is written after the panel is filled and just before Rank_Set uses
        // it.
        currrent_rank_uuid = "ef5d5950-ffa1-11e8-95b7-a558d0f8fb5d";
        Rank_Set();
    }

    #endregion

    #region public void Rank_Stage2()

    /// <summary>
    /// Stage 2 tab: the stage 1 steps with stage 2's tab parts, best time label, count keys and
    /// board id.
    /// </summary>
    public void Rank_Stage2() 
    {
        Current_Off();

        stage2_Outline.color = outline_Color_On;
        stage2_Inline.color = mainServer_Stage.color_Innder_On;
        stage2_Text.color = mainServer_Stage.whight;

        current_Outline = stage2_Outline;
        current_Inline = stage2_Inline;
        current_Text = stage2_Text;

        if (mainServer_Stage.stage2_BestTime.text != "BEST TIME")
        {
            bestTime.text = mainServer_Stage.stage2_BestTime.text.Substring(10, 8);
        }
        else
        {
            bestTime.text = "00:00:00";
        }

        challenge_Count.text = mainServer_Chr.character["rows"][0]["challenge_success_count"][0]["stage_2_challenge_Count"]["N"].ToString();
        success_Count.text = mainServer_Chr.character["rows"][0]["challenge_success_count"][0]["stage_2_success_Count"]["N"].ToString();
        // When the attempt text is 0, the condition yields 0 before any division runs, so this
        // path never divides by a zero count.
        ObscuredFloat success_probability = challenge_Count.text == "0" ? 0 : (float.Parse(success_Count.text) / float.Parse(challenge_Count.text)) * 100;
        mainServer_Chr.sb.Append(success_probability.ToString("F2"));
        mainServer_Chr.sb.Append("%");
        success_Probability.text = mainServer_Chr.sb.ToString();
        mainServer_Chr.sb.Remove(0, mainServer_Chr.sb.Length);

        currrent_rank_uuid = "f645b0a0-ffa1-11e8-b071-afa774b21781";
        Rank_Set();

    }
    #endregion

    #region public void Rank_Stage3()

    /// <summary>
    /// Stage 3 tab, following the stage 1 steps with its own tab parts, label, keys and board id.
    /// </summary>
    public void Rank_Stage3() 
    {
        Current_Off();

        stage3_Outline.color = outline_Color_On;
        stage3_Inline.color = mainServer_Stage.color_Innder_On;
        stage3_Text.color = mainServer_Stage.whight;

        current_Outline = stage3_Outline;
        current_Inline = stage3_Inline;
        current_Text = stage3_Text;

        if (mainServer_Stage.stage3_BestTime.text != "BEST TIME")
        {
            bestTime.text = mainServer_Stage.stage3_BestTime.text.Substring(10, 8);
        }
        else
        {
            bestTime.text = "00:00:00";
        }

        challenge_Count.text = mainServer_Chr.character["rows"][0]["challenge_success_count"][0]["stage_3_challenge_Count"]["N"].ToString();
        success_Count.text = mainServer_Chr.character["rows"][0]["challenge_success_count"][0]["stage_3_success_Count"]["N"].ToString();
        ObscuredFloat success_probability = challenge_Count.text == "0" ? 0 : (float.Parse(success_Count.text) / float.Parse(challenge_Count.text)) * 100;
        mainServer_Chr.sb.Append(success_probability.ToString("F2"));
        mainServer_Chr.sb.Append("%");
        success_Probability.text = mainServer_Chr.sb.ToString();
        mainServer_Chr.sb.Remove(0, mainServer_Chr.sb.Length);


        currrent_rank_uuid = "fc640130-ffa1-11e8-95b7-a558d0f8fb5d";
        Rank_Set();
    }
    #endregion

    #region public void Rank_Stage4()

    /// <summary>
    /// Stage 4 tab with the same steps. The order still matters, because Current_Off must see the
    /// old tab before the current fields move here.
    /// </summary>
    public void Rank_Stage4() 
    {
        Current_Off();

        stage4_Outline.color = outline_Color_On;
        stage4_Inline.color = mainServer_Stage.color_Innder_On;
        stage4_Text.color = mainServer_Stage.whight;

        current_Outline = stage4_Outline;
        current_Inline = stage4_Inline;
        current_Text = stage4_Text;

        if (mainServer_Stage.stage4_BestTime.text != "BEST TIME")
        {
            bestTime.text = mainServer_Stage.stage4_BestTime.text.Substring(10, 8);
        }
        else
        {
            bestTime.text = "00:00:00";
        }

        challenge_Count.text = mainServer_Chr.character["rows"][0]["challenge_success_count"][0]["stage_4_challenge_Count"]["N"].ToString();
        success_Count.text = mainServer_Chr.character["rows"][0]["challenge_success_count"][0]["stage_4_success_Count"]["N"].ToString();
        ObscuredFloat success_probability = challenge_Count.text == "0" ? 0 : (float.Parse(success_Count.text) / float.Parse(challenge_Count.text)) * 100;
        mainServer_Chr.sb.Append(success_probability.ToString("F2"));
        mainServer_Chr.sb.Append("%");
        success_Probability.text = mainServer_Chr.sb.ToString();
        mainServer_Chr.sb.Remove(0, mainServer_Chr.sb.Length);


        currrent_rank_uuid = "194b7300-ffa2-11e8-95b7-a558d0f8fb5d";
        Rank_Set();
    }

    #endregion

    #region public void Rank_Stage5()

    /// <summary>
    /// Stage 5 tab. Like every stage tab it moves current_Text away from Hp_Text, so Rank_Set
    /// writes this board's scores as times.
    /// </summary>
    public void Rank_Stage5() 
    {
        Current_Off();

        stage5_Outline.color = outline_Color_On;
        stage5_Inline.color = mainServer_Stage.color_Innder_On;
        stage5_Text.color = mainServer_Stage.whight;

        current_Outline = stage5_Outline;
        current_Inline = stage5_Inline;
        current_Text = stage5_Text;

        if (mainServer_Stage.stage5_BestTime.text != "BEST TIME")
        {
            bestTime.text = mainServer_Stage.stage5_BestTime.text.Substring(10, 8);
        }
        else
        {
            bestTime.text = "00:00:00";
        }

        challenge_Count.text = mainServer_Chr.character["rows"][0]["challenge_success_count"][0]["stage_5_challenge_Count"]["N"].ToString();
        success_Count.text = mainServer_Chr.character["rows"][0]["challenge_success_count"][0]["stage_5_success_Count"]["N"].ToString();
        ObscuredFloat success_probability = challenge_Count.text == "0" ? 0 : (float.Parse(success_Count.text) / float.Parse(challenge_Count.text)) * 100;
        mainServer_Chr.sb.Append(success_probability.ToString("F2"));
        mainServer_Chr.sb.Append("%");
        success_Probability.text = mainServer_Chr.sb.ToString();
        mainServer_Chr.sb.Remove(0, mainServer_Chr.sb.Length);


        currrent_rank_uuid = "275d4950-ffa2-11e8-95b7-a558d0f8fb5d";
        Rank_Set();
    }
    #endregion

    #region public void Rank_Stage6()

    /// <summary>
    /// Stage 6 tab, using the same flow and reading the stage_6 count keys.
    /// </summary>
    public void Rank_Stage6() 
    {
        Current_Off();

        stage6_Outline.color = outline_Color_On;
        stage6_Inline.color = mainServer_Stage.color_Innder_On;
        stage6_Text.color = mainServer_Stage.whight;
        current_Outline = stage6_Outline;
        current_Inline = stage6_Inline;
        current_Text = stage6_Text;

        if (mainServer_Stage.stage6_BestTime.text != "BEST TIME")
        {
            bestTime.text = mainServer_Stage.stage6_BestTime.text.Substring(10, 8);
        }
        else
        {
            bestTime.text = "00:00:00";
        }

        challenge_Count.text = mainServer_Chr.character["rows"][0]["challenge_success_count"][0]["stage_6_challenge_Count"]["N"].ToString();
        success_Count.text = mainServer_Chr.character["rows"][0]["challenge_success_count"][0]["stage_6_success_Count"]["N"].ToString();
        ObscuredFloat success_probability = challenge_Count.text == "0" ? 0 : (float.Parse(success_Count.text) / float.Parse(challenge_Count.text)) * 100;
        mainServer_Chr.sb.Append(success_probability.ToString("F2"));
        mainServer_Chr.sb.Append("%");
        success_Probability.text = mainServer_Chr.sb.ToString();
        mainServer_Chr.sb.Remove(0, mainServer_Chr.sb.Length);


        currrent_rank_uuid = "2e09d020-ffa2-11e8-95b7-a558d0f8fb5d";
        Rank_Set();
    }
    #endregion

    #region public void Rank_Stage7()

    /// <summary>
    /// Stage 7 tab, using the same flow with the stage7 tab parts and best time label.
    /// </summary>
    public void Rank_Stage7()
    {
        Current_Off();

        stage7_Outline.color = outline_Color_On;
        stage7_Inline.color =mainServer_Stage.color_Innder_On;
        stage7_Text.color = mainServer_Stage.whight;
        current_Outline = stage7_Outline;
        current_Inline = stage7_Inline;
        current_Text = stage7_Text;

        if (mainServer_Stage.stage7_BestTime.text != "BEST TIME")
        {
            bestTime.text = mainServer_Stage.stage7_BestTime.text.Substring(10, 8);
        }
        else
        {
            bestTime.text = "00:00:00";
        }

        challenge_Count.text = mainServer_Chr.character["rows"][0]["challenge_success_count"][0]["stage_7_challenge_Count"]["N"].ToString();
        success_Count.text = mainServer_Chr.character["rows"][0]["challenge_success_count"][0]["stage_7_success_Count"]["N"].ToString();
        ObscuredFloat success_probability = challenge_Count.text == "0" ? 0 : (float.Parse(success_Count.text) / float.Parse(challenge_Count.text)) * 100;
        mainServer_Chr.sb.Append(success_probability.ToString("F2"));
        mainServer_Chr.sb.Append("%");
        success_Probability.text = mainServer_Chr.sb.ToString();
        mainServer_Chr.sb.Remove(0, mainServer_Chr.sb.Length);


        currrent_rank_uuid = "3f8a8e70-ffa2-11e8-b071-afa774b21781";
        Rank_Set();
    }
    #endregion

    #region public void Rank_Stage8()

    /// <summary>
    /// Stage 8 tab, using the same flow with stage 8's tab parts, keys and board id.
    /// </summary>
    public void Rank_Stage8() 
    {
        Current_Off();

        stage8_Outline.color = outline_Color_On;
        stage8_Inline.color = mainServer_Stage.color_Innder_On;
        stage8_Text.color = mainServer_Stage.whight;
        current_Outline = stage8_Outline;
        current_Inline = stage8_Inline;
        current_Text = stage8_Text;

        if (mainServer_Stage.stage8_BestTime.text != "BEST TIME")
        {
            bestTime.text = mainServer_Stage.stage8_BestTime.text.Substring(10, 8);
        }
        else
        {
            bestTime.text = "00:00:00";
        }

        challenge_Count.text = mainServer_Chr.character["rows"][0]["challenge_success_count"][0]["stage_8_challenge_Count"]["N"].ToString();
        success_Count.text = mainServer_Chr.character["rows"][0]["challenge_success_count"][0]["stage_8_success_Count"]["N"].ToString();
        ObscuredFloat success_probability = challenge_Count.text == "0" ? 0 : (float.Parse(success_Count.text) / float.Parse(challenge_Count.text)) * 100;
        mainServer_Chr.sb.Append(success_probability.ToString("F2"));
        mainServer_Chr.sb.Append("%");
        success_Probability.text = mainServer_Chr.sb.ToString();
        mainServer_Chr.sb.Remove(0, mainServer_Chr.sb.Length);




        currrent_rank_uuid = "497a0b40-ffa2-11e8-b071-afa774b21781";
        Rank_Set();
    }

    #endregion

    #region public void Rank_Stage9()

    /// <summary>
    /// Same flow as stage 1, with stage 9 keys, label and board id.
    /// </summary>
    public void Rank_Stage9()
    {
        Current_Off();

        stage9_Outline.color = outline_Color_On;
        stage9_Inline.color = mainServer_Stage.color_Innder_On;
        stage9_Text.color = mainServer_Stage.whight;

        current_Outline = stage9_Outline;
        current_Inline = stage9_Inline;
        current_Text = stage9_Text;

        if (mainServer_Stage.stage9_BestTime.text != "BEST TIME")
        {
            bestTime.text = mainServer_Stage.stage9_BestTime.text.Substring(10, 8);
        }
        else
        {
            bestTime.text = "00:00:00";
        }

        // Reads the stage_9 key pair, and both counts must exist in the character JSON for this
        // tab to open.
        challenge_Count.text = mainServer_Chr.character["rows"][0]["challenge_success_count"][0]["stage_9_challenge_Count"]["N"].ToString();
        success_Count.text = mainServer_Chr.character["rows"][0]["challenge_success_count"][0]["stage_9_success_Count"]["N"].ToString();
        ObscuredFloat success_probability = challenge_Count.text == "0" ? 0 : (float.Parse(success_Count.text) / float.Parse(challenge_Count.text)) * 100;
        mainServer_Chr.sb.Append(success_probability.ToString("F2"));
        mainServer_Chr.sb.Append("%");
        success_Probability.text = mainServer_Chr.sb.ToString();
        // Empties the shared builder so the score loop in Rank_Set starts from nothing.
        mainServer_Chr.sb.Remove(0, mainServer_Chr.sb.Length);


        currrent_rank_uuid = "520e16c0-ffa2-11e8-b071-afa774b21781";
        Rank_Set();
    }
    #endregion

    #region public void Rank_Stage10()

    /// <summary>
    /// Same flow as stage 1, with stage 10 keys, label and board id.
    /// </summary>
    public void Rank_Stage10()
    {
        Current_Off();

        stage10_Outline.color = outline_Color_On;
        stage10_Inline.color = mainServer_Stage.color_Innder_On;
        stage10_Text.color = mainServer_Stage.whight;

        current_Outline = stage10_Outline;
        current_Inline = stage10_Inline;
        current_Text = stage10_Text;

        if (mainServer_Stage.stage10_BestTime.text != "BEST TIME")
        {
            bestTime.text = mainServer_Stage.stage10_BestTime.text.Substring(10, 8);
        }
        else
        {
            bestTime.text = "00:00:00";
        }


        // The stage 10 keys carry a two-digit number, and the path through the JSON is otherwise
        // the same.
        challenge_Count.text = mainServer_Chr.character["rows"][0]["challenge_success_count"][0]["stage_10_challenge_Count"]["N"].ToString();
        success_Count.text = mainServer_Chr.character["rows"][0]["challenge_success_count"][0]["stage_10_success_Count"]["N"].ToString();
        ObscuredFloat success_probability = challenge_Count.text == "0" ? 0 : (float.Parse(success_Count.text) / float.Parse(challenge_Count.text)) * 100;
        mainServer_Chr.sb.Append(success_probability.ToString("F2"));
        mainServer_Chr.sb.Append("%");
        success_Probability.text = mainServer_Chr.sb.ToString();
        mainServer_Chr.sb.Remove(0, mainServer_Chr.sb.Length);


        currrent_rank_uuid = "5c3ff3c0-ffa2-11e8-95b7-a558d0f8fb5d";
        Rank_Set();
    }

    #endregion

    #region public void Rank_Stage11()

    /// <summary>
    /// Same flow as stage 1, with stage 11 keys, label and board id.
    /// </summary>
    public void Rank_Stage11()
    {
        Current_Off();

        stage11_Outline.color = outline_Color_On;
        stage11_Inline.color = mainServer_Stage.color_Innder_On;
        stage11_Text.color = mainServer_Stage.whight;

        current_Outline = stage11_Outline;
        current_Inline = stage11_Inline;
        current_Text = stage11_Text;


        if (mainServer_Stage.stage11_BestTime.text != "BEST TIME")
        {
            bestTime.text = mainServer_Stage.stage11_BestTime.text.Substring(10, 8);
        }
        else
        {
            bestTime.text = "00:00:00";
        }

        challenge_Count.text = mainServer_Chr.character["rows"][0]["challenge_success_count"][0]["stage_11_challenge_Count"]["N"].ToString();
        success_Count.text = mainServer_Chr.character["rows"][0]["challenge_success_count"][0]["stage_11_success_Count"]["N"].ToString();
        // Same rate rule: 0 with no attempts, otherwise successes divided by attempts times 100,
        // written with two decimals and a percent sign.
        ObscuredFloat success_probability = challenge_Count.text == "0" ? 0 : (float.Parse(success_Count.text) / float.Parse(challenge_Count.text)) * 100;
        mainServer_Chr.sb.Append(success_probability.ToString("F2"));
        mainServer_Chr.sb.Append("%");
        success_Probability.text = mainServer_Chr.sb.ToString();
        mainServer_Chr.sb.Remove(0, mainServer_Chr.sb.Length);


        // The board id is written last, so Rank_Set loads stage 11's board with this tab's current
        // fields already in place.
        currrent_rank_uuid = "66ffdff0-ffa2-11e8-95b7-a558d0f8fb5d";
        Rank_Set();
    }
    #endregion


}
