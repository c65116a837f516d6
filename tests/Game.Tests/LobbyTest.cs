using System;
using System.Collections.Generic;
using BackEnd;
using LitJson;
using Play;

namespace Game.Tests
{
    /// <summary>A player with a nickname in the lobby, and the server's rows as the game reads them.</summary>
    public abstract class LobbyTest : GameTest
    {
        /// <summary>A guest signed up on the Intro; the "character" row's stage says how far they got.</summary>
        protected static void Player(int stage = 1, string nickname = "Tester1")
        {
            SignUp(nickname);
            if (stage != 1) Update("character", "stage", stage);
        }

        /// <summary>Loads the lobby and runs its first second.</summary>
        protected static void Lobby()
        {
            Host.Run("scene Main");
            Host.Wait(1);
        }

        protected static JsonData Row(string table)
        {
            if (table != "Public_Info") return Backend.GameInfo.GetPrivateContents(table).GetReturnValuetoJSON()["rows"][0];
            string gamer = Backend.BMember.GetUserInfo().GetReturnValuetoJSON()["row"]["inDate"].ToString();
            return Backend.GameInfo.GetPublicContentsByGamerIndate(table, gamer).GetReturnValuetoJSON()["rows"][0];
        }

        protected static string Column(string table, string column)
        {
            JsonData row = Row(table);
            return row.ContainsKey(column) ? row[column][row[column].ContainsKey("N") ? "N" : "S"].ToString() : null;
        }

        /// <summary>Writes columns of the player's row as the game does (Backend.GameInfo.Update): pairs of name and value.</summary>
        protected static void Update(string table, params object[] columns)
        {
            Param param = new Param();
            for (int i = 0; i < columns.Length; i += 2)
            {
                string key = (string)columns[i];
                object value = columns[i + 1];
                if (value is int) param.Add(key, (int)value);
                else if (value is double) param.Add(key, (double)value);
                else if (value is string) param.Add(key, (string)value);
                else if (value is Dictionary<string, int>) param.Add(key, (Dictionary<string, int>)value);
                else param.Add(key, (Dictionary<string, string>)value);
            }
            Backend.GameInfo.Update(table, Row(table)["inDate"]["S"].ToString(), param);
        }

        /// <summary>The server's clock as the game reads it, in the text form the game stores.</summary>
        protected static string ServerNow(double days = 0)
        {
            return DateTime.Parse(Backend.Utils.GetServerTime().GetReturnValuetoJSON()["utcTime"].ToString()).AddDays(days).ToString();
        }
    }
}
