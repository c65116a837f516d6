using UnityEngine;
using UnityEngine.UI;
using BackEnd;
using LitJson;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// The lobby's quest and achievement panel. Quest_State in the "Quest_Achievements" row: 0 no
/// quest yet, 2n - 1 quest n accepted, 2n quest n cleared (the stage scenes write the clears),
/// 10 all five cleared. Bird_Count and Poison_Count feed the two achievements, six tiers each.
/// Translation fills the panel's titles and captions; this fills the progress beside them.
/// </summary>
public class Achivement : MonoBehaviour
{
    public JsonData quest_Achievements;
    ObscuredString inDate;

    /// <summary>
    /// Set when quest 1 is accepted, so Tutorial stops pointing the stage-2 arrow at the quest.
    /// </summary>
    public ObscuredBool check3;

    public Text quest_1_State, quest_2_State, quest_3_State, quest_4_State, quest_5_State;
    public Text innocence_Process, innocence_Process_2, innocence_Process_3, innocence_Process_4, innocence_Process_5, innocence_Process_6;
    public Text poisoned_Process, poisoned_Process_2, poisoned_Process_3, poisoned_Process_4, poisoned_Process_5, poisoned_Process_6;

    static readonly int[] tiers = { 10, 30, 50, 100, 300, 999 };

    /// <summary>
    /// Loads in Awake: Tutorial reads quest_Achievements in its Start. Nothing else creates the
    /// row, so a player who has none gets it here, as Main_Ad does for its "Ad" row.
    /// </summary>
    void Awake()
    {
        quest_Achievements = Backend.GameInfo.GetPrivateContents("Quest_Achievements").GetReturnValuetoJSON();
        if (quest_Achievements["rows"].Count == 0)
        {
            Param param = new Param();
            param.Add("Quest_State", 0);
            param.Add("Bird_Count", 0);
            param.Add("Poison_Count", 0);
            Backend.GameInfo.Insert("Quest_Achievements", param);
            quest_Achievements = Backend.GameInfo.GetPrivateContents("Quest_Achievements").GetReturnValuetoJSON();
        }
        inDate = quest_Achievements["rows"][0]["inDate"]["S"].ToString();
    }

    void Start()
    {
        // Translation calls this only when the language is not Korean.
        Check_Quset_And_Achievement();
    }

    /// <summary>
    /// Quest_State; above 0 once quest 1 has been accepted (LevelMove opens stage 2 only then).
    /// </summary>
    public int Check_Quest_1()
    {
        return Read_N("Quest_State");
    }

    int Read_N(string column)
    {
        return int.Parse(quest_Achievements["rows"][0][column]["N"].ToString());
    }

    /// <summary>
    /// The panel's accept button: accepts the next quest. Quest n can be taken once quest n - 1
    /// is cleared (state 2n - 2 becomes 2n - 1); while a quest runs (odd state) or after the
    /// last one (10) nothing changes.
    /// </summary>
    public void Quest_Accept()
    {
        int state = Check_Quest_1();
        if (state % 2 == 1 || state >= 10)
        {
            return;
        }

        Param param = new Param();
        param.Add("Quest_State", state + 1);
        Backend.GameInfo.Update("Quest_Achievements", inDate, param);

        if (state == 0)
        {
            check3 = true;
        }

        quest_Achievements = Backend.GameInfo.GetPrivateContents("Quest_Achievements").GetReturnValuetoJSON();
        Check_Quset_And_Achievement();
    }

    /// <summary>
    /// Writes each quest's state and each achievement tier's progress, in the player's language.
    /// </summary>
    public void Check_Quset_And_Achievement()
    {
        int state = Check_Quest_1();
        Text[] quests = { quest_1_State, quest_2_State, quest_3_State, quest_4_State, quest_5_State };
        for (int n = 1; n <= 5; n++)
        {
            Text label = quests[n - 1];
            label.color = new Color(1f, 1f, 1f, 1f);
            if (state >= 2 * n)
            {
                // The menu table has no "cleared" word; a cleared quest shows its progress as the
                // achievements do.
                label.text = "1 / 1";
            }
            else if (state == 2 * n - 1)
            {
                label.text = GameManager.gameManager.menu[137][GameManager.gameManager.nation].ToString();
            }
            else
            {
                label.text = GameManager.gameManager.menu[138][GameManager.gameManager.nation].ToString();
                // Greyed until the quest before it is cleared, as Quest_Accept refuses it.
                if (state < 2 * n - 2)
                {
                    label.color = new Color(0.33f, 0.33f, 0.33f, 1f);
                }
            }
        }

        Tier_Progress(Read_N("Bird_Count"), new Text[] { innocence_Process, innocence_Process_2, innocence_Process_3, innocence_Process_4, innocence_Process_5, innocence_Process_6 });
        Tier_Progress(Read_N("Poison_Count"), new Text[] { poisoned_Process, poisoned_Process_2, poisoned_Process_3, poisoned_Process_4, poisoned_Process_5, poisoned_Process_6 });
    }

    // "count / tier", the count held at the tier once it is reached.
    void Tier_Progress(int count, Text[] labels)
    {
        for (int i = 0; i < tiers.Length; i++)
        {
            labels[i].text = System.Math.Min(count, tiers[i]) + " / " + tiers[i];
        }
    }
}
