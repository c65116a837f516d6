/*
 * Loads one quest and achievement row from item.quest_Achievements in Start, keeping its inDate
 * key and its bird and poison counters. Each other method writes one field back to the
 * "Quest_Achievements" table row with that inDate through Backend.GameInfo.Update. Start must run
 * before any of these calls, because quest_indate stays unset until then.
 */
using UnityEngine;
using BackEnd;
using CodeStage.AntiCheat.ObscuredTypes;
public class Stage_Quest_Achivement : MonoBehaviour
{
    ObscuredString quest_indate;
    public ObscuredInt bird_Count;
    public ObscuredInt poison_Count;
    public Item item;
    // Start is called before the first frame update
    void Start()
    {
        // Only the first row is used. It must hold an inDate string and numeric counters, or the
        // lookup or int.Parse will fail.
        quest_indate = item.quest_Achievements["rows"][0]["inDate"]["S"].ToString();
        bird_Count = int.Parse(item.quest_Achievements["rows"][0]["Bird_Count"]["N"].ToString());
        poison_Count = int.Parse(item.quest_Achievements["rows"][0]["Poison_Count"]["N"].ToString());
    }

    public void Achievement_Bird_Plus()
    {
        // The count goes up locally first, and then the new total is sent as a plain int,
        // replacing the stored Bird_Count. The callback ignores the response.
        bird_Count++;
        Param param = new Param();
        param.Add("Bird_Count",(int)bird_Count);
        Backend.GameInfo.Update("Quest_Achievements", quest_indate, param, callback =>
        {

        });
        
    }
    public void Achivement_Poison_Plus()
    {
        // The same pattern as the bird counter, applied to Poison_Count.
        poison_Count++;
        Param param = new Param();
        param.Add("Poison_Count", (int)poison_Count);
        Backend.GameInfo.Update("Quest_Achievements", quest_indate, param, callback =>
        {

        });

    }
    public void Quest_1_Clear()
    {
        Param param = new Param();
        // Each QuestN_Clear writes twice its quest number: quest 1 writes 2, and quest 5 writes
        // 10.
        param.Add("Quest_State", 2);
        Backend.GameInfo.Update("Quest_Achievements", quest_indate, param);
    }
    public void Quest_2_Clear()
    {
        Param param = new Param();
        param.Add("Quest_State", 4);
        Backend.GameInfo.Update("Quest_Achievements", quest_indate, param);
    }
    public void Quest_3_Clear()
    {
        Param param = new Param();
        param.Add("Quest_State", 6);
        Backend.GameInfo.Update("Quest_Achievements", quest_indate, param);
    }
    public void Quest_4_Clear()
    {
        Param param = new Param();
        param.Add("Quest_State", 8);
        Backend.GameInfo.Update("Quest_Achievements", quest_indate, param);
    }
    public void Quest_5_Clear()
    {
        Param param = new Param();
        param.Add("Quest_State", 10);
        Backend.GameInfo.Update("Quest_Achievements", quest_indate, param);
    }
}
