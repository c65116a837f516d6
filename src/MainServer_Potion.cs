/*
 * Reads the player's five potion counts from the backend "item" table and shows each one as "x N"
 * in its label. It then greys out or restores each potion's count, icon, description and shadow,
 * depending on whether the count is zero. Start makes sure the SDK is initialized, reads the
 * inDate key of the player's first private "item" row, and then sends one GetContentsByIndate
 * request per potion with that key. CheckZero decides emptiness only from the label text, so it
 * has to run after the labels are filled. The shared builder sb is emptied after each use so that
 * text never carries over.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using BackEnd;


public class MainServer_Potion : MonoBehaviour
{
    /// <summary>
    /// Start and CheckZero dereference every one of these references without a null check, so each
    /// must be assigned before Start runs.
    /// </summary>
    [HideInInspector]
    public Text blue_potion_text, orange_potion_text, red_potion_text, purple_potion_text, rainbow_potion_text;
    [HideInInspector]
    public Text blue_potion_explain_text, orange_potion_explain_text, red_potion_explain_text, purple_potion_explain_text, rainbow_potion_explain_text;
    [HideInInspector]
    public Image blue_potion_Image, orange_potion_Image, red_potion_Image, purple_potion_Image, rainbow_potion_Image;
    [HideInInspector]
    public Shadow blue_potion_Shadow, orange_potion_Shadow, red_potion_Shadow, purple_potion_Shadow, rainbow_potion_Shadow;


    /// <summary>
    /// Row key read once in Start and reused for all five per-potion lookups.
    /// </summary>
    CodeStage.AntiCheat.ObscuredTypes.ObscuredString inDate;
    /// <summary>
    /// Shared by Start and CheckZero; each piece of text is built, copied out, then cleared with
    /// Remove(0, Length).
    /// </summary>
    public System.Text.StringBuilder sb = new System.Text.StringBuilder();

    void Start()
    {
        //뒤끝 초기화
        if (Backend.IsInitialized == false)
        {
            //뒤끝 초기화
            Backend.Initialize(backendCallback);
        }
        else
        {
            // When the SDK is already initialized, the callback runs directly. It only logs a
            // failed connection; Start stops below without reading.
            backendCallback();
        }
        // If the SDK is still not initialized here, Start stops: the labels keep whatever text
        // they had, and CheckZero is not called.
        if (Backend.IsInitialized == false)
            return;

        //백엔드 값 읽기
        inDate = Backend.GameInfo.GetPrivateContents("item").GetReturnValuetoJSON()["rows"][0]["inDate"]["S"].ToString();

        // Each block appends the numeric field "N" of one potion from the row's first "potion"
        // entry after the prefix. For example, a blue_potion value of 3 gives "x 3". Every block
        // makes its own request for the same row.
        sb.Append("x ");
        sb.Append(Backend.GameInfo.GetContentsByIndate("item", inDate).GetReturnValuetoJSON()["row"][0]["potion"][0]["blue_potion"]["N"].ToString());
        blue_potion_text.text = sb.ToString();
        // Without this clear, the orange label would start with the blue text.
        sb.Remove(0, sb.Length);

        sb.Append("x ");
        sb.Append(Backend.GameInfo.GetContentsByIndate("item", inDate).GetReturnValuetoJSON()["row"][0]["potion"][0]["orange_potion"]["N"].ToString());
        orange_potion_text.text = sb.ToString();
        sb.Remove(0, sb.Length);

        sb.Append("x ");
        sb.Append(Backend.GameInfo.GetContentsByIndate("item", inDate).GetReturnValuetoJSON()["row"][0]["potion"][0]["red_potion"]["N"].ToString());
        red_potion_text.text = sb.ToString();
        sb.Remove(0, sb.Length);

        sb.Append("x ");
        sb.Append(Backend.GameInfo.GetContentsByIndate("item", inDate).GetReturnValuetoJSON()["row"][0]["potion"][0]["purple_potion"]["N"].ToString());
        purple_potion_text.text = sb.ToString();
        sb.Remove(0, sb.Length);

        sb.Append("x ");
        sb.Append(Backend.GameInfo.GetContentsByIndate("item", inDate).GetReturnValuetoJSON()["row"][0]["potion"][0]["rainbow_potion"]["N"].ToString());
        rainbow_potion_text.text = sb.ToString();
        sb.Remove(0, sb.Length);

        // Runs last because it reads the label texts that were just set.
        CheckZero();
    }

    /// <summary>
    /// Public so it can be run again after a label's text changes. It repeats the same pattern for
    /// each potion: grey for an exact "x 0", white otherwise.
    /// </summary>
    public void CheckZero() {
        // Grey marks an empty potion; white restores a potion that has a non-zero count.
        Color grey = new Color(0.33f, 0.33f, 0.33f, 1f);
        Color white = new Color(1f, 1f, 1f, 1f);

        // Clears anything a caller left in the shared builder, so the first description does not
        // start with stale text.
        sb.Remove(0, sb.Length);


        // This is an exact string match. A label such as "x 00", or a number without the "x "
        // prefix, is treated as non-empty.
        if (blue_potion_text.text == "x 0")
        {
            blue_potion_text.color = grey;
            blue_potion_Image.color = grey;
            blue_potion_explain_text.color = grey;
            // Empty potions take their description from one menu row each (117 for blue through
            // 121 for rainbow), using the column given by nation.
            blue_potion_explain_text.text = GameManager.gameManager.menu[117][GameManager.gameManager.nation].ToString();
            // The shadow is shown only while the potion has a count.
            blue_potion_Shadow.enabled = false;
        }
        else
        {
            blue_potion_text.color = white;
            blue_potion_Image.color = white;
            blue_potion_explain_text.color = white;

            // The non-empty description is menu row 15 text, then the potion's value wrapped in a
            // yellow rich-text color tag, then menu row 16 text. For blue, that gives the row 15
            // text, a yellow "10", and the row 16 text.
            sb.Append(GameManager.gameManager.menu[15][GameManager.gameManager.nation]);
            sb.Append("<color=yellow>");
            sb.Append("10");
            sb.Append("</color>");
            sb.Append(GameManager.gameManager.menu[16][GameManager.gameManager.nation]);
            blue_potion_explain_text.text = sb.ToString();

            // Cleared so the orange description starts empty.
            sb.Remove(0, sb.Length);
            blue_potion_Shadow.enabled = true;
        }

        if (orange_potion_text.text == "x 0")
        {
            orange_potion_text.color = grey;
            orange_potion_Image.color = grey;
            orange_potion_explain_text.color = grey;
            orange_potion_explain_text.text = GameManager.gameManager.menu[118][GameManager.gameManager.nation].ToString();
            orange_potion_Shadow.enabled = false;
        }
        else
        {
            orange_potion_text.color = white;
            orange_potion_Image.color = white;
            orange_potion_explain_text.color = white;

            sb.Append(GameManager.gameManager.menu[15][GameManager.gameManager.nation]);
            sb.Append("<color=yellow>");
            // Orange shows 40 in the same template; red shows 80.
            sb.Append("40");
            sb.Append("</color>");
            sb.Append(GameManager.gameManager.menu[16][GameManager.gameManager.nation]);
            orange_potion_explain_text.text = sb.ToString();

            sb.Remove(0, sb.Length);
            orange_potion_Shadow.enabled = true;

        }

        if (red_potion_text.text == "x 0")
        {
            red_potion_text.color = grey;
            red_potion_Image.color = grey;
            red_potion_explain_text.color = grey;
            red_potion_explain_text.text = GameManager.gameManager.menu[119][GameManager.gameManager.nation].ToString();
            red_potion_Shadow.enabled = false;
        }
        else
        {
            red_potion_text.color = white;
            red_potion_Image.color = white;
            red_potion_explain_text.color = white;

            sb.Append(GameManager.gameManager.menu[15][GameManager.gameManager.nation]);
            sb.Append("<color=yellow>");
            sb.Append("80");
            sb.Append("</color>");
            sb.Append(GameManager.gameManager.menu[16][GameManager.gameManager.nation]);
            red_potion_explain_text.text = sb.ToString();

            sb.Remove(0, sb.Length);
            red_potion_Shadow.enabled = true;
        }

        if (purple_potion_text.text == "x 0")
        {
            purple_potion_text.color = grey;
            purple_potion_Image.color = grey;
            purple_potion_explain_text.color = grey;
            purple_potion_explain_text.text = GameManager.gameManager.menu[120][GameManager.gameManager.nation].ToString();
            purple_potion_Shadow.enabled = false;
        }
        else
        {
            purple_potion_text.color = white;
            purple_potion_Image.color = white;
            purple_potion_explain_text.color = white;

            sb.Append(GameManager.gameManager.menu[15][GameManager.gameManager.nation]);
            sb.Append("<color=yellow>");
            // Purple and rainbow show percentages, 50% and 100%, instead of plain numbers.
            sb.Append("50%");
            sb.Append("</color>");
            sb.Append(GameManager.gameManager.menu[16][GameManager.gameManager.nation]);
            purple_potion_explain_text.text = sb.ToString();

            sb.Remove(0, sb.Length);
            purple_potion_Shadow.enabled = true;

        }

        if (rainbow_potion_text.text == "x 0")
        {
            rainbow_potion_text.color = grey;
            rainbow_potion_Image.color = grey;
            rainbow_potion_explain_text.color = grey;
            rainbow_potion_explain_text.text = GameManager.gameManager.menu[121][GameManager.gameManager.nation].ToString();
            rainbow_potion_Shadow.enabled = false;
        }
        else
        {
            rainbow_potion_text.color = white;
            rainbow_potion_Image.color = white;
            rainbow_potion_explain_text.color = white;

            sb.Append(GameManager.gameManager.menu[15][GameManager.gameManager.nation]);
            sb.Append("<color=yellow>");
            sb.Append("100%");
            sb.Append("</color>");
            sb.Append(GameManager.gameManager.menu[16][GameManager.gameManager.nation]);
            rainbow_potion_explain_text.text = sb.ToString();

            // Leaves the builder empty for the next caller or the next Start.
            sb.Remove(0, sb.Length);
            rainbow_potion_Shadow.enabled = true;

        }
    }

    /// <summary>
    /// Used both as the Initialize callback and as a direct call from Start. It does not retry or
    /// report back; Start checks IsInitialized itself.
    /// </summary>
    public void backendCallback()
    {
        if (Backend.IsInitialized == false)
        {
            Debug.Log("서버 접속에 실패했습니다.");
            return;
        }
    }
}
