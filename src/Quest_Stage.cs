/*
 * Drives quest dialogue for particular stages. A Chat_Start variant opens the chat panel at a
 * fixed offset and sets or advances its text, and Chat_End marks the matching stage quest cleared.
 * Chat_Start and Chat_Start3 set the player's quest_Check and start its Quest_Check_Co coroutine
 * by name, while Chat_Start2 and Chat_End clear the flag. Chat_Start and Chat_End both key on
 * item.what_Stage and handle only stages 3, 6, 9, 11 and 12.
 */
using System.Globalization;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;

public class Quest_Stage : MonoBehaviour
{
    public GameObject chat_object;
    public Chat chat;
    public Player player;
    public TypeEffect typeEffect;
    public Stage_Quest_Achivement stage_Quest_Achivement;
    public Item item;
    public Text nickname;

    public void Chat_Start()
    {
        typeEffect.chatEnd = false;
        // Each quest stage picks its first dialogue line index; for example, stage 6 starts at 51.
        // Any other stage leaves textNumber as it was.
        switch (item.what_Stage)
        {
            case 3:
                typeEffect.textNumber = 44;
                break;
            case 6:
                typeEffect.textNumber = 51;
                break;
            case 9:
                typeEffect.textNumber = 57;
                break;
            case 11:
                typeEffect.textNumber = 70;
                break;
            case 12:
                typeEffect.textNumber = 74;
                break;
        }

        chat.a = -462.3f;
        chat_object.SetActive(true);
        player.quest_Check = true;
        // The coroutine is started on the player by its string name, so it runs on the player's
        // MonoBehaviour rather than this one.
        player.StartCoroutine("Quest_Check_Co");
    }

    public void Chat_Start2() //스켈레톤 킹
    {
        //캐릭터 스켈레톤 킹
        typeEffect.skeleton_king.text =
            GameManager.gameManager.menu[22][GameManager.gameManager.nation].ToString();
        chat.a = -462.3f;
        chat_object.SetActive(true);
        typeEffect.NextText();
        player.quest_Check = false;
    }

    public void Chat_Start3()
    {
        chat.a = -462.3f;
        chat_object.SetActive(true);
        typeEffect.NextText();
        player.quest_Check = true;
        player.StartCoroutine("Quest_Check_Co");
    }

    public void Chat_End()
    {
        // Same stage numbers as Chat_Start, so the quest cleared matches the dialogue that was
        // opened; for example, stage 9 clears quest 3.
        switch (item.what_Stage)
        {
            case 3: //1
                stage_Quest_Achivement.Quest_1_Clear();
                break;
            case 6:
                stage_Quest_Achivement.Quest_2_Clear();
                break;
            case 9:
                stage_Quest_Achivement.Quest_3_Clear();
                break;
            case 11:
                stage_Quest_Achivement.Quest_4_Clear();
                break;
            case 12:
                stage_Quest_Achivement.Quest_5_Clear();
                break;
        }

        player.quest_Check = false;
    }

    public void CheckHangul()
    {
        if (IsContainHangul(nickname.text))
        {
            nickname.fontStyle = FontStyle.Bold;
        }
        else
        {
            nickname.fontStyle = FontStyle.Normal;
        }
    }

    /// <summary>
    /// Returns true on the first character whose Unicode category is OtherLetter. That category
    /// covers Hangul syllables but also kana and CJK ideographs. An empty string gives false and a
    /// null one throws.
    /// </summary>
    public bool IsContainHangul(string s)
    {
        foreach (char c in s.ToCharArray())
        {
            UnicodeCategory cat = char.GetUnicodeCategory(c);
            if (cat == UnicodeCategory.OtherLetter) return true;
        }

        return false;
    }
}
