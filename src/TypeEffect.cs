/*
 * Drives a numbered dialogue sequence on a UI Text. Each NextText call uses textNumber to pick one
 * step, then increments it. A step either loads a localized line from GameManager.gameManager.data
 * and types it out through the ShowText coroutine, or hides the chat and hands control to a
 * coroutine or flag on a linked scene, tutorial or quest object. NextText2 is the tap handler:
 * during a reveal it completes the line at once, and on a complete line it advances to the next
 * step. The chatEnd flag is shared by NextText2 and ShowText: ShowText stops early when it sees
 * the flag set, and sets it itself when it ends. Start runs the first step and localizes at most
 * one name label.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using Corutin_Optimization;

/// <summary>
/// Must sit on a GameObject with a Text component, which ShowText, ShowTex2t, NextText2, Start and
/// the font size changes all fetch with GetComponent&lt;Text&gt;().
/// </summary>
public class TypeEffect : MonoBehaviour
{
    /// <summary>
    /// True once the current line is fully on screen, whether ShowText finished or NextText2
    /// completed it early. NextText2 reads it to choose between completing the line and advancing,
    /// and resets it to false after advancing.
    /// </summary>
    public ObscuredBool chatEnd;

    /// <summary>
    /// The whole line for the current step. ShowText reveals prefixes of it and NextText2 writes it
    /// in one go. Steps that only hide the chat leave the previous line here.
    /// </summary>
    private string fullText;

    /// <summary>
    /// Seconds between revealed prefixes. A 100-character line takes 101 writes, each followed by a
    /// wait, so about 3.03 seconds at 0.03.
    /// </summary>
    private ObscuredFloat delay = 0.03f;

    /// <summary>
    /// Number of the step the next NextText call will run. Because it is a public field, its
    /// starting value can differ from 1, which lets the sequence begin at a later step.
    /// </summary>
    public ObscuredInt textNumber = 1;

    private string currentText = string.Empty;

    /// <summary>
    /// Played at the start of every NextText call, including steps that only hide the chat and
    /// values that have no case.
    /// </summary>
    public AudioSource chatSound;

    /// <summary>
    /// Played only at step 6.
    /// </summary>
    public AudioSource kidnapSound;

    /// <summary>
    /// Text steps set one of these two objects active and the other inactive before their line
    /// appears. Some consecutive steps, such as 62 and 63, keep the same one active.
    /// </summary>
    public GameObject chr_main;

    public GameObject chr_main_2;

    /// <summary>
    /// The dialogue container. Hand-off steps deactivate it, and no step in this class activates it
    /// again.
    /// </summary>
    public GameObject chat;

    /// <summary>
    /// Each linked object is used only by some steps: scene2 by steps 2 to 17, tutorial_Stage1 by
    /// steps 22 to 39 and by the check at the top of NextText, and quest_Stage and scene1_Ending
    /// from step 44 on. A step whose object is unassigned throws when it runs.
    /// </summary>
    public Scene2 scene2;

    public Tutorial_Stage1 tutorial_Stage1;

    /// <summary>
    /// Activated one second after step 18 by Show_Map, and deactivated at step 19.
    /// </summary>
    public GameObject map;

    /// <summary>
    /// Set by ShowText to the length of the last prefix it waited on.
    /// </summary>
    ObscuredInt check;
    public Quest_Stage quest_Stage;

    /// <summary>
    /// Optional name labels. Start localizes only the first of these six that is assigned, checked
    /// in the order they are declared.
    /// </summary>
    [HideInInspector]
    public Text sentry;
    [HideInInspector]
    public Text durabal;
    [HideInInspector]
    public Text duver;
    [HideInInspector]
    public Text black_knight;
    public Text grand;
    public Text skeleton_king;

    /// <summary>
    /// Supplies the background music switched at step 74, the ending coroutines started at steps 80
    /// to 95, and the clear box shown at step 102.
    /// </summary>
    public Scene1_Ending scene1_Ending;
    // Use this for initialization
    void Start()
    {
        // Runs step textNumber at once, so the first line starts typing when the object starts.
        // chatEnd must be false before the first wait ends; otherwise the reveal stops after its
        // empty first frame.
        NextText();
        // The else-if chain sets at most one label. Each label reads a fixed row of
        // GameManager.gameManager.menu keyed by the nation code; for example, sentry uses row 21
        // and black_knight uses row 17.
        if(sentry != null)
        {
            sentry.text = GameManager.gameManager.menu[21][GameManager.gameManager.nation].ToString();
            // Only English switches the label to Normal style. Other languages keep whatever style
            // the label already has.
            if(GameManager.gameManager.nation == "en")
            {
                sentry.fontStyle = FontStyle.Normal;
            }
        }
        else if (durabal != null)
        {
            durabal.text = GameManager.gameManager.menu[29][GameManager.gameManager.nation].ToString();
            if (GameManager.gameManager.nation == "en")
            {
                durabal.fontStyle = FontStyle.Normal;
            }
        }
        else if (duver != null)
        {
            duver.text = GameManager.gameManager.menu[28][GameManager.gameManager.nation].ToString();
            if (GameManager.gameManager.nation == "en")
            {
                duver.fontStyle = FontStyle.Normal;
            }
        }
        else if (black_knight != null)
        {
            black_knight.text = GameManager.gameManager.menu[17][GameManager.gameManager.nation].ToString();
            if (GameManager.gameManager.nation == "en")
            {
                black_knight.fontStyle = FontStyle.Normal;
            }
        }
        else if (grand != null)
        {
            grand.text = GameManager.gameManager.menu[25][GameManager.gameManager.nation].ToString();
            if (GameManager.gameManager.nation == "en")
            {
                grand.fontStyle = FontStyle.Normal;
            }
        }
        else if (skeleton_king != null)
        {
            skeleton_king.text = GameManager.gameManager.menu[22][GameManager.gameManager.nation].ToString();
            if (GameManager.gameManager.nation == "en")
            {
                skeleton_king.fontStyle = FontStyle.Normal;
            }
        }

        // The dialogue Text gets the same English-only style reset, whichever label was set above.
        if (GameManager.gameManager.nation == "en")
        {
            GetComponent<Text>().fontStyle = FontStyle.Normal;
        }
    }

    /// <summary>
    /// Does the same prefix-by-prefix reveal as ShowText but has no chatEnd check and never sets
    /// the flag. It always runs to the end: for "Hi" it writes "", "H" and "Hi", with one wait
    /// after each.
    /// </summary>
    IEnumerator ShowTex2t()
    {
        for (int i = 0; i < this.fullText.Length + 1; i++)
        {
            this.currentText = this.fullText.Substring(0, i);
            this.GetComponent<Text>().text = this.currentText;
            yield return YieldInstructionCache.WaitForSeconds(this.delay);
        }
    }

    /// <summary>
    /// Delays the map's appearance by one second after step 18's line starts.
    /// </summary>
    IEnumerator Show_Map()
    {
        yield return YieldInstructionCache.WaitForSeconds(1f);
        map.SetActive(true);
    }

    /// <summary>
    /// First tap during a reveal sets chatEnd and writes the whole line; the running ShowText then
    /// exits after its current wait without overwriting it. A tap on a complete line runs the next
    /// step and clears chatEnd.
    /// </summary>
    public void NextText2()
    {
        if (this.chatEnd)
        {
            // NextText starts the new ShowText, which yields before it first checks chatEnd, so
            // clearing the flag on the next line still happens in time. If the flag stayed true,
            // the new reveal would stop after its empty first frame.
            this.NextText();
            this.chatEnd = false;
        }
        else
        {
            // After a step that only hid the chat, chatEnd is false and fullText still holds the
            // previous line, so this branch writes that line again rather than advancing.
            this.chatEnd = true;
            this.GetComponent<Text>().text = this.fullText;
        }
    }

    /// <summary>
    /// Runs the step chosen by textNumber and then increments it. Text steps read data[k][nation],
    /// where k counts only the steps that show text: step 1 uses entry 0, step 3 uses entry 1
    /// because step 2 shows none, and step 9 uses entry 5. Values with no case still play the chat
    /// sound and advance the counter.
    /// </summary>
    public void NextText()
    {
        // Stops a reveal still running from the previous step, so two coroutines never write the
        // same Text. Stopping by name works only because every reveal is started with the string
        // overload of StartCoroutine.
        StopCoroutine("ShowText");
        chatSound.Play();
        if (tutorial_Stage1 != null)
            tutorial_Stage1.chat_Script.a = -470;
        switch (this.textNumber)
        {
            // Typical text step: store the line, then start the reveal. fullText must be set
            // first, because ShowText reads it and writes its first frame before its first yield.
            case 1:
                this.fullText = GameManager.gameManager.data[0][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            // Hand-off step. The coroutine is started on scene2, so it belongs to that object and
            // is not affected by the StopCoroutine calls in this class; the chat is hidden
            // meanwhile.
            case 2:
                scene2.StartCoroutine("Scene2Co3");
                chat.SetActive(false);
                break;
            case 3:
                chr_main.SetActive(true);
                chr_main_2.SetActive(false);
                this.fullText = GameManager.gameManager.data[1][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 4:
                scene2.StartCoroutine("Scene2Co4");
                chat.SetActive(false);
                break;
            case 5:
                chr_main.SetActive(false);
                chr_main_2.SetActive(true);
                this.fullText = GameManager.gameManager.data[2][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 6:
                // Step 6 plays a second sound and starts two scene2 coroutines in the same frame
                // as its own line.
                kidnapSound.Play();
                scene2.StartCoroutine("Scene2Co5");
                scene2.StartCoroutine("Scene2Co5_2");
                chr_main.SetActive(true);
                chr_main_2.SetActive(false);
                this.fullText = GameManager.gameManager.data[3][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 7:
                chr_main.SetActive(false);
                chr_main_2.SetActive(true);
                scene2.StartCoroutine("Scene2Co6");
                this.fullText = GameManager.gameManager.data[4][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 8:
                chat.SetActive(false);
                scene2.StartCoroutine("Scene2Co7");
                break;
            case 9:
                // Steps 9 and 10 leave both character objects as they were.
                this.fullText = GameManager.gameManager.data[5][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 10:
                this.fullText = GameManager.gameManager.data[6][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 11:
                chat.SetActive(false);
                break;
            case 12:
                chr_main.SetActive(true);
                chr_main_2.SetActive(false);
                this.fullText = GameManager.gameManager.data[7][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 13:
                chr_main.SetActive(false);
                chr_main_2.SetActive(true);
                this.fullText = GameManager.gameManager.data[8][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 14:
                chr_main.SetActive(true);
                chr_main_2.SetActive(false);
                this.fullText = GameManager.gameManager.data[9][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 15:
                chr_main.SetActive(false);
                chr_main_2.SetActive(true);
                this.fullText = GameManager.gameManager.data[10][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 16:
                chr_main.SetActive(true);
                chr_main_2.SetActive(false);
                this.fullText = GameManager.gameManager.data[11][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 17:
                chat.SetActive(false);
                scene2.StartCoroutine("Scene2Co9");
                break;
            case 18:
                this.fullText = GameManager.gameManager.data[12][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                // Started by name, so step 19 can cancel it before its one second is up.
                StartCoroutine("Show_Map");
                break;
            case 19:
                // This hides the map that step 18 showed, or stops it from showing.
                StopCoroutine("Show_Map");
                map.SetActive(false);
                this.fullText = GameManager.gameManager.data[13][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 20:                
                chat.SetActive(false);             
                break;
            case 21:                
                this.fullText = GameManager.gameManager.data[14][GameManager.gameManager.nation].ToString();               
                StartCoroutine("ShowText");
                break;
            case 22:
                // Started by name on tutorial_Stage1. The string is not checked at compile time,
                // so it must match that object's coroutine exactly.
                tutorial_Stage1.StartCoroutine("ChageJumpColor");                
                chat.SetActive(false);
                break;
            case 23:
                this.fullText = GameManager.gameManager.data[15][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 24:                
                chat.SetActive(false);
                break;
            case 25:             
                this.fullText = GameManager.gameManager.data[16][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 26:
                // Hides the fade image and sets lock_Check before hiding the chat. Step 33 shows
                // the fade image again.
                tutorial_Stage1.bagFadeImage.gameObject.SetActive(false);
                tutorial_Stage1.lock_Check = true;
                chat.SetActive(false);
                break;
            case 27:
                this.fullText = GameManager.gameManager.data[17][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 28:
                chat.SetActive(false);
                break;
            case 29:
                this.fullText = GameManager.gameManager.data[18][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 30:
                chat.SetActive(false);
                break;
            case 31:
                this.fullText = GameManager.gameManager.data[19][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 32:
                chat.SetActive(false);
                break;
            case 33:
                this.fullText = GameManager.gameManager.data[20][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                tutorial_Stage1.bagFadeImage.gameObject.SetActive(true);
                break;
            case 34:
                this.fullText = GameManager.gameManager.data[21][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 35:
                // Steps 35 to 38 work in pairs. Steps 35 and 37 each set a potion flag, show an
                // arrow and hide the chat; the text steps 36 and 38 that follow clear the matching
                // flag after starting their lines.
                tutorial_Stage1.potion_Tutorial_Check = true;
                tutorial_Stage1.upDownArrow.SetActive(true);
                chat.SetActive(false);
                break;
            case 36:
                // invenFade stays active from here until step 39 deactivates it.
                tutorial_Stage1.invenFade.gameObject.SetActive(true);
                this.fullText = GameManager.gameManager.data[22][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                tutorial_Stage1.potion_Tutorial_Check = false;
                break;
            case 37:
                tutorial_Stage1.potion_Tutorial_Check2 = true;
                tutorial_Stage1.upDownArrow2.SetActive(true);
                chat.SetActive(false);
                break;
            case 38:
                this.fullText = GameManager.gameManager.data[23][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                tutorial_Stage1.potion_Tutorial_Check2 = false;
                break;
            case 39:
                tutorial_Stage1.invenFade.gameObject.SetActive(false);
                this.fullText = GameManager.gameManager.data[24][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 40:
                chat.SetActive(false);
                break;
            case 41:
                this.fullText = GameManager.gameManager.data[25][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 42:
                this.fullText = GameManager.gameManager.data[26][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 43:
                chat.SetActive(false);
                break;
            case 44:
                // Steps 44, 51, 57, 70 and 74 refresh the nickname label from the same JSON path,
                // userInfo_Json["row"]["nickname"], and then call CheckHangul.
                quest_Stage.nickname.text = quest_Stage.item.userInfo_Json["row"]["nickname"].ToString();
                quest_Stage.CheckHangul();
                chr_main.SetActive(true);
                chr_main_2.SetActive(false);
                this.fullText = GameManager.gameManager.data[27][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 45:
                chr_main.SetActive(false);
                chr_main_2.SetActive(true);
                this.fullText = GameManager.gameManager.data[28][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 46:
                chr_main.SetActive(true);
                chr_main_2.SetActive(false);
                this.fullText = GameManager.gameManager.data[29][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 47:
                chr_main.SetActive(false);
                chr_main_2.SetActive(true);
                this.fullText = GameManager.gameManager.data[30][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 48:
                chr_main.SetActive(true);
                chr_main_2.SetActive(false);
                this.fullText = GameManager.gameManager.data[31][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 49:
                chr_main.SetActive(false);
                chr_main_2.SetActive(true);
                this.fullText = GameManager.gameManager.data[32][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 50:
                // Steps 50, 56, 69, 73 and 102 end a quest dialogue the same way: Chat_End first,
                // then disabling the quest_Stage component so Unity stops calling its per-frame
                // methods, then hiding the chat.
                quest_Stage.Chat_End();
                quest_Stage.enabled = false;
                chat.SetActive(false);
                break;
            case 51:
                chr_main.SetActive(false);
                chr_main_2.SetActive(true);
                // The StringBuilder is shared through quest_Stage.item, so it is emptied with
                // Remove(0, Length) before use. The line becomes the nickname, then the fixed
                // suffix appended next, then entry 33, for every language.
                quest_Stage.item.sb.Remove(0, quest_Stage.item.sb.Length);
                quest_Stage.item.sb.Append(quest_Stage.item.userInfo_Json["row"]["nickname"]);
                quest_Stage.item.sb.Append("님 ");
                quest_Stage.item.sb.Append(GameManager.gameManager.data[33][GameManager.gameManager.nation]);
                // The text is copied out with ToString before the reveal starts, so later reuse of
                // the shared builder does not change this line.
                this.fullText = quest_Stage.item.sb.ToString();
                StartCoroutine("ShowText");
                quest_Stage.nickname.text = quest_Stage.item.userInfo_Json["row"]["nickname"].ToString();
                quest_Stage.CheckHangul();
                break;
            case 52:
                chr_main.SetActive(true);
                chr_main_2.SetActive(false);
                this.fullText = GameManager.gameManager.data[34][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 53:
                // The font size persists across steps. It is 48 from here, 47 at step 79, 50 at
                // step 80, 40 at step 82 for English only, and 50 again at step 83, so other
                // languages keep 50 at step 82.
                this.GetComponent<UnityEngine.UI.Text>().fontSize = 48;
                chr_main.SetActive(false);
                chr_main_2.SetActive(true);
                this.fullText = GameManager.gameManager.data[35][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 54:
                chr_main.SetActive(true);
                chr_main_2.SetActive(false);
                this.fullText = GameManager.gameManager.data[36][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 55:
                chr_main.SetActive(false);
                chr_main_2.SetActive(true);
                this.fullText = GameManager.gameManager.data[37][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 56:
                quest_Stage.Chat_End();
                quest_Stage.enabled = false;
                chat.SetActive(false);
                break;
            case 57:
                chr_main.SetActive(true);
                chr_main_2.SetActive(false);
                this.fullText = GameManager.gameManager.data[38][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                quest_Stage.nickname.text = quest_Stage.item.userInfo_Json["row"]["nickname"].ToString();
                quest_Stage.CheckHangul();
                break;
            case 58:
                chr_main.SetActive(false);
                chr_main_2.SetActive(true);
                this.fullText = GameManager.gameManager.data[39][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 59:
                chr_main.SetActive(true);
                chr_main_2.SetActive(false);
                this.fullText = GameManager.gameManager.data[40][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 60:
                chr_main.SetActive(false);
                chr_main_2.SetActive(true);
                this.fullText = GameManager.gameManager.data[41][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 61:
                chr_main.SetActive(true);
                chr_main_2.SetActive(false);
                this.fullText = GameManager.gameManager.data[42][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 62:
                chr_main.SetActive(false);
                chr_main_2.SetActive(true);
                this.fullText = GameManager.gameManager.data[43][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 63:
                chr_main.SetActive(false);
                chr_main_2.SetActive(true);
                this.fullText = GameManager.gameManager.data[44][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 64:
                chr_main.SetActive(true);
                chr_main_2.SetActive(false);
                this.fullText = GameManager.gameManager.data[45][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 65:
                chr_main.SetActive(false);
                chr_main_2.SetActive(true);
                this.fullText = GameManager.gameManager.data[46][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 66:
                chr_main.SetActive(true);
                chr_main_2.SetActive(false);
                this.fullText = GameManager.gameManager.data[47][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 67:
                chr_main.SetActive(false);
                chr_main_2.SetActive(true);
                this.fullText = GameManager.gameManager.data[48][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 68:
                chr_main.SetActive(true);
                chr_main_2.SetActive(false);
                this.fullText = GameManager.gameManager.data[49][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 69:
                quest_Stage.Chat_End();
                quest_Stage.enabled = false;
                chat.SetActive(false);
                break;
            case 70:
                chr_main.SetActive(false);
                chr_main_2.SetActive(true);
                this.fullText = GameManager.gameManager.data[50][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                quest_Stage.nickname.text = quest_Stage.item.userInfo_Json["row"]["nickname"].ToString();
                quest_Stage.CheckHangul();
                break;
            case 71:
                chr_main.SetActive(false);
                chr_main_2.SetActive(true);
                this.fullText = GameManager.gameManager.data[51][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 72:
                chr_main.SetActive(true);
                chr_main_2.SetActive(false);
                this.fullText = GameManager.gameManager.data[52][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 73:
                quest_Stage.Chat_End();
                quest_Stage.enabled = false;
                chat.SetActive(false);
                break;
            case 74:
                chr_main.SetActive(false);
                chr_main_2.SetActive(true);
                this.fullText = GameManager.gameManager.data[53][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                quest_Stage.nickname.text = quest_Stage.item.userInfo_Json["row"]["nickname"].ToString();
                quest_Stage.CheckHangul();
                // Swaps the background clip, and Play starts the new clip from its beginning.
                scene1_Ending.background_music.clip = scene1_Ending.ending_music_2;
                scene1_Ending.background_music.Play();
                break;
            case 75:
                chr_main.SetActive(true);
                chr_main_2.SetActive(false);
                this.fullText = GameManager.gameManager.data[54][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 76:
                chr_main.SetActive(false);
                chr_main_2.SetActive(true);
                this.fullText = GameManager.gameManager.data[55][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 77:
                chr_main.SetActive(true);
                chr_main_2.SetActive(false);
                this.fullText = GameManager.gameManager.data[56][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 78:
                chr_main.SetActive(false);
                chr_main_2.SetActive(true);
                this.fullText = GameManager.gameManager.data[57][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 79:
                chr_main.SetActive(false);
                chr_main_2.SetActive(true);
                this.fullText = GameManager.gameManager.data[58][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                // The size is set in the same frame the reveal starts, and that first frame is an
                // empty string, so no characters ever show at the previous size.
                this.GetComponent<UnityEngine.UI.Text>().fontSize = 47;
                break;
            case 80:
                chr_main.SetActive(false);
                chr_main_2.SetActive(true);
                this.fullText = GameManager.gameManager.data[59][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                this.GetComponent<UnityEngine.UI.Text>().fontSize = 50;
                scene1_Ending.StartCoroutine("Scene1_2co");
                break;
            case 81:
                chr_main.SetActive(false);
                chr_main_2.SetActive(true);
                this.fullText = GameManager.gameManager.data[60][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 82:
                chr_main.SetActive(false);
                chr_main_2.SetActive(true);
                this.fullText = GameManager.gameManager.data[61][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                if (GameManager.gameManager.nation == "en")
                {
                    this.GetComponent<UnityEngine.UI.Text>().fontSize = 40;
                }
                scene1_Ending.StartCoroutine("Scene1_3co");
                break;
            case 83:
                chr_main.SetActive(true);
                chr_main_2.SetActive(false);
                this.fullText = GameManager.gameManager.data[62][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                this.GetComponent<UnityEngine.UI.Text>().fontSize = 50;
                break;
            case 84:
                chr_main.SetActive(false);
                chr_main_2.SetActive(true);
                this.fullText = GameManager.gameManager.data[63][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 85:
                chr_main.SetActive(false);
                chr_main_2.SetActive(true);
                this.fullText = GameManager.gameManager.data[64][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 86:
                chr_main.SetActive(true);
                chr_main_2.SetActive(false);
                this.fullText = GameManager.gameManager.data[65][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 87:
                chr_main.SetActive(false);
                chr_main_2.SetActive(true);
                this.fullText = GameManager.gameManager.data[66][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 88:
                chr_main.SetActive(false);
                chr_main_2.SetActive(true);
                this.fullText = GameManager.gameManager.data[67][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                scene1_Ending.StartCoroutine("Scene2co");
                break;
            case 89:
                chr_main.SetActive(true);
                chr_main_2.SetActive(false);
                this.fullText = GameManager.gameManager.data[68][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 90:
                chat.SetActive(false);
                scene1_Ending.StartCoroutine("Scene3co");
                break;
            case 91:
                chr_main.SetActive(true);
                chr_main_2.SetActive(false);
                this.fullText = GameManager.gameManager.data[69][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 92:
                chr_main.SetActive(false);
                chr_main_2.SetActive(true);
                this.fullText = GameManager.gameManager.data[70][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 93:
                chat.SetActive(false);
                scene1_Ending.StartCoroutine("Scene4");
                break;
            case 94:
                chr_main.SetActive(true);
                chr_main_2.SetActive(false);
                this.fullText = GameManager.gameManager.data[71][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                // quest_Check is set while step 94's line is showing and cleared at step 95 when
                // the chat hides.
                quest_Stage.player.quest_Check = true;
                break;
            case 95:
                chat.SetActive(false);
                scene1_Ending.StartCoroutine("Scene5co");
                quest_Stage.player.quest_Check = false;
                break;
            case 96:
                chr_main.SetActive(false);
                chr_main_2.SetActive(true);
                this.fullText = GameManager.gameManager.data[72][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 97:
                chr_main.SetActive(false);
                chr_main_2.SetActive(true);
                this.fullText = GameManager.gameManager.data[73][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 98:
                chr_main.SetActive(true);
                chr_main_2.SetActive(false);
                this.fullText = GameManager.gameManager.data[74][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 99:
                chr_main.SetActive(false);
                chr_main_2.SetActive(true);
                this.fullText = GameManager.gameManager.data[75][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 100:
                chr_main.SetActive(false);
                chr_main_2.SetActive(true);
                this.fullText = GameManager.gameManager.data[76][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 101:
                chr_main.SetActive(true);
                chr_main_2.SetActive(false);
                this.fullText = GameManager.gameManager.data[77][GameManager.gameManager.nation].ToString();
                StartCoroutine("ShowText");
                break;
            case 102:
                quest_Stage.Chat_End();
                quest_Stage.enabled = false;
                chat.SetActive(false);
                // Last step. After ending the quest dialogue it shows the clear box. Later calls
                // match no case and only play the sound and increment textNumber.
                scene1_Ending.clearbox.SetActive(true);
                break;
        }
        // Incremented for every value, matched or not, so each step runs once unless textNumber is
        // set back.
        this.textNumber++;
    }

    /// <summary>
    /// Reveals fullText one prefix per delay and ends by setting chatEnd, so the next NextText2
    /// call advances.
    /// </summary>
    IEnumerator ShowText()
    {
        // Runs Length + 1 times, with i from 0 to Length. For "Hello" it writes "", "H", ...
        // "Hello": six writes and six waits, about 0.18 seconds at the default delay. An empty
        // line gives one write and one wait.
        for (int i = 0; i < this.fullText.Length+1; i++)
        {
            this.currentText = this.fullText.Substring(0, i);
            this.GetComponent<Text>().text = this.currentText;
            yield return YieldInstructionCache.WaitForSeconds(this.delay);
            this.check = i;
            // The check comes after the wait. If NextText2 writes the full line during a wait, the
            // loop exits without writing a shorter prefix over it.
            if (this.chatEnd == true)
                break;
        }
        // Set both when the reveal finishes and when it exits early.
        this.chatEnd = true;
        yield break;
    }

}
