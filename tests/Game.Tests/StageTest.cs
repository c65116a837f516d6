using System.Collections.Generic;
using BackEnd;
using LitJson;
using Play;
using UnityEngine;

namespace Game.Tests
{
    /// <summary>A signed-up player goes into a stage directly, as the editor would.</summary>
    public abstract class StageTest : GameTest
    {
        /// <summary>Signs up and makes the achievements row, as the lobby's Achivement does on a first visit.</summary>
        protected static void NewPlayer()
        {
            SignUp();
            Param param = new Param();
            param.Add("Quest_State", 0);
            param.Add("Bird_Count", 0);
            param.Add("Poison_Count", 0);
            Backend.GameInfo.Insert("Quest_Achievements", param);
        }

        /// <summary>Loads stage n and runs its first second.</summary>
        protected static Player Load(int stage)
        {
            Host.Run("scene Stage" + stage);
            Host.Wait(1);
            return Find<Player>();
        }

        protected static JsonData Row(string table)
        {
            return Backend.GameInfo.GetPrivateContents(table).GetReturnValuetoJSON()["rows"][0];
        }

        protected static string N(string table, string column)
        {
            return Row(table)[column]["N"].ToString();
        }

        /// <summary>The server's operator sets a column of the player's row.</summary>
        protected static void Put(string table, string column, int value)
        {
            Param param = new Param();
            param.Add(column, value);
            Backend.GameInfo.Update(table, Row(table)["inDate"]["S"].ToString(), param);
        }

        protected static void Put(string table, string column, Dictionary<string, int> value)
        {
            Param param = new Param();
            param.Add(column, value);
            Backend.GameInfo.Update(table, Row(table)["inDate"]["S"].ToString(), param);
        }

        protected static GameObject Named(string name)
        {
            foreach (GameObject o in Engine.Objects)
                if (o.name == name) return o;
            return null;
        }
    }
}
