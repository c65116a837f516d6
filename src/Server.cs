/*
 * Wraps calls to the BackEnd service. These cover initializing it and logging the server time,
 * custom sign-up and login, nickname and token requests, and creating, reading, updating and
 * deleting rows in the item and other game-info tables. Most calls use the synchronous forms that
 * return a BackendReturnObject, which is usually just logged. Initialize, CreateNickname and
 * RefreshTheBackendToken instead take callbacks. Row reads expect each value to sit under a type
 * key: "S" for strings and "N" for numbers.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using BackEnd;
using System;
using UnityEngine.UI;

public class Server : MonoBehaviour
{
    public Text id;
    public Text password;
    public string fff;

    /// <summary>
    /// These are the ids sent by CustomSignUp (id2) and CustomLogin (id3); both default to null.
    /// </summary>
    public string id2=null;
    public string id3=null;


    /// <summary>
    /// Initializes the backend only when needed. If it is already up, the callback is called
    /// directly, so the same server-time check runs either way.
    /// </summary>
    void Start()
    {
        if (!Backend.IsInitialized)
        {

            Backend.Initialize(backendCallback);

        }
        else
        {

            backendCallback();
        }
    }
    /// <summary>
    /// Reads the server's UTC time and logs it. When the backend is not initialized, nothing
    /// happens.
    /// </summary>
    private void backendCallback()
    {
        if (Backend.IsInitialized)
        {
            BackendReturnObject result = Backend.Utils.GetServerTime();
            // A failed request has no "utcTime" field, so only a successful one is read.
            if (result.IsSuccess())
            {
                String date = result.GetReturnValuetoJSON()["utcTime"].ToString();
                Debug.Log(date);
            }
        // Sends a second time request and logs the whole return object, whether or not the first
        // one succeeded.
        Debug.Log(Backend.Utils.GetServerTime());
        }
        else
        {
            // 실패
        }
    }


    public void CustomSignUp()
    {
        const string TAG = "CustomSignUp";
        Debug.Log("-------------" + TAG + "-------------");
   
        // The password is the one typed in the password field. If id2 is still null, the backend
        // decides what happens.
        BackendReturnObject bro = Backend.BMember.CustomSignUp(id2, password.text, string.Empty);
        Debug.Log(bro);
        Debug.Log(bro.GetStatusCode());
    }

    public void CustomLogin()
    {
        const string TAG = "CustomLogin";
        Debug.Log("-------------" + TAG + "-------------");
        // The same login is sent twice. The first return object is logged whole, and the second
        // only by its status code.
        BackendReturnObject bro = Backend.BMember.CustomLogin(id3, password.text, string.Empty);

        Debug.Log(bro);

        BackendReturnObject bcro_R = Backend.BMember.CustomLogin(id3, password.text, string.Empty);
        Debug.Log(bcro_R.GetStatusCode());

    }

    public void Dsdassad()
    {
        Debug.Log("ddd");
    }

    public void ACreateNickname()
    {
        const string TAG = "ACreateNickname";
        Debug.Log("-------------" + TAG + "-------------");

        // The callback receives the result of setting the nickname "dddd" and logs it.
        Backend.BMember.CreateNickname(false, "dddd", (errorInfo) =>
        {
           
            Debug.Log(errorInfo.ToString());
        });
    }




    public void GetUserInfo()
    {
        Debug.Log(Backend.BMember.GetUserInfo());
    }

    public void ARefreshTheBackendToken()
    {
        const string TAG = "ARefreshTheBackendToken";
        Debug.Log("-------------" + TAG + "-------------");

        // Requests a refreshed backend token and logs the result passed to the callback.
        Backend.BMember.RefreshTheBackendToken((errorInfo) =>
        {
            Debug.Log(errorInfo.ToString());
        });
    }

    public void GetUserNickname()
    {
        const string TAG = "GetUserInfo";
        Debug.Log("-------------" + TAG + "-------------");

        // If the request fails, only this return object is logged. On success, the code logs
        // whether the row's nickname field holds a value.
        BackendReturnObject bro = Backend.BMember.GetUserInfo();
        Debug.Log(bro);

        if (bro.IsSuccess())
        {
            JsonData data = bro.GetReturnValuetoJSON()["row"];

            JsonData nickNameData = data["nickname"];
            if (nickNameData != null)
            {
                string nickname = nickNameData.ToString();
                Debug.Log("NickName is NOT null which is " + nickname);
            }
            else
            {
                Debug.Log("NickName is null");
            }
        }
    }

    /// <summary>
    /// Creates a player's starting rows in three tables: "item", "character" and "Public_Info".
    /// Only the King's knight starts owned (1) and at level 1. Each insert's result is logged, and
    /// if one insert fails the others still run.
    /// </summary>
    public void GameInfoInsert()
    {
        // Every potion count starts at 0 and is stored as a nested map under "potion".
        Dictionary<string, int> dic5 = new Dictionary<string, int>();
        dic5.Add("blue_potion", 0);
        dic5.Add("red_potion", 0);
       
        dic5.Add("orange_potion", 0);
        dic5.Add("purple_potion", 0);
        dic5.Add("rainbow_potion", 0);

        // Dictionary.Add throws on a repeated key, so each character name may appear only once.
        Dictionary<string, int> dic = new Dictionary<string, int>();
        dic.Add("Black_knight", 0);
        dic.Add("White_knight", 0);
        dic.Add("King's_knight", 1);
        dic.Add("King's_women_knight", 0);
        dic.Add("King's_Sentry", 0);
        dic.Add("Skeleton_king", 0);
        dic.Add("Skeleton_knight", 0);
        dic.Add("Skeleton_Sentry", 0);
        dic.Add("Grand", 0);
        dic.Add("Skeleton", 0);
        dic.Add("Merry", 0);
        dic.Add("Duver", 0);
        dic.Add("Durabel", 0);
        dic.Add("King", 0);
        dic.Add("Queen", 0);
        dic.Add("Princess", 0);

        Param param = new Param();

        param.Add("map", 0);
        param.Add("gem", 0);
        param.Add("coin", 0);
        // hp starts at 100, while map, gem and coin start at 0.
        param.Add("hp", 100);
        param.Add("potion", dic5);
        param.Add("character", dic);

        Debug.Log(Backend.GameInfo.Insert("item", param));

        // The level keys mirror the names in dic with a _Level suffix, and they go to the separate
        // "character" table.
        Dictionary<string, int> dic2 = new Dictionary<string, int>();
        dic2.Add("Black_knight_Level", 0);
        dic2.Add("White_knight_Level",0);
        dic2.Add("King's_knight_Level", 1);
        dic2.Add("King's_women_knight_Level", 0);
        dic2.Add("King's_Sentry_Level", 0);
        dic2.Add("Skeleton_king_Level", 0);
        dic2.Add("Skeleton_knight_Level", 0);
        dic2.Add("Skeleton_Sentry_Level", 0);
        dic2.Add("Grand_Level", 0);
        dic2.Add("Skeleton_Level", 0);
        dic2.Add("Merry_Level", 0);
        dic2.Add("Duver_Level",0);
        dic2.Add("Durabel_Level", 0);
        dic2.Add("King_Level", 0);
        dic2.Add("Queen_Level", 0);
        dic2.Add("Princess_Level", 0);

        Param param2 = new Param();
        param2.Add("character_Level", dic2);

        Debug.Log(Backend.GameInfo.Insert("character", param2));
        Param param3 = new Param();
        // Public_Info holds only current_character, which starts at 0.
        param3.Add("current_character", 0);
    
        Debug.Log(Backend.GameInfo.Insert("Public_Info", param3));
    }

    /// <summary>
    /// Creates a "Statistic" row with both counters at 0. Unlike GameInfoInsert, it does not log
    /// the result.
    /// </summary>
    public void GameInfoInsert2()
    {
        Param param4 = new Param();

        param4.Add("Random_Nomal", 0);
        param4.Add("Random_Hidden", 0);

        Backend.GameInfo.Insert("Statistic", param4);
    }


    public void GameInfoInsert_Public()
    {
    }

    public void GameInfoUpdate()
    {
        Debug.Log("-----------------GameInfoUpdate-----------------");

        Param param = new Param();
        param.Add("map", 99);
        param.Add("mapss", 999);

        // Targets the item row with this fixed inDate. map becomes 99, and a mapss field is sent
        // with 999.
        Debug.Log(Backend.GameInfo.Update("item", "2018-12-02T14:31:48.061Z", param));
    }

    public void GameInfoDelete()
    {
        Debug.Log("-----------------GameInfoDelete-----------------");

        // Deletes the player's first item row. Without an item row the indexing throws.
        Debug.Log(Backend.GameInfo.Delete("item", Backend.GameInfo.GetPrivateContents("item").GetReturnValuetoJSON()["rows"][0]["inDate"]["S"].ToString()));
    }

    /// <summary>
    /// Inserts rather than deletes. It sends the same starting level map as GameInfoInsert to the
    /// "public_Info" table and logs the result.
    /// </summary>
    public void GameInfoDelete2222()
    {
        Dictionary<string, int> dic2 = new Dictionary<string, int>();
        dic2.Add("Black_knight_Level", 0);
        dic2.Add("White_knight_Level", 0);
        dic2.Add("King's_knight_Level", 1);
        dic2.Add("King's_women_knight_Level", 0);
        dic2.Add("King's_Sentry_Level", 0);
        dic2.Add("Skeleton_king_Level", 0);
        dic2.Add("Skeleton_knight_Level", 0);
        dic2.Add("Skeleton_Sentry_Level", 0);
        dic2.Add("Grand_Level", 0);
        dic2.Add("Skeleton_Level", 0);
        dic2.Add("Merry_Level", 0);
        dic2.Add("Duver_Level", 0);
        dic2.Add("Durabel_Level", 0);
        dic2.Add("King_Level", 0);
        dic2.Add("Queen_Level", 0);
        dic2.Add("Princess_Level", 0);

        Param param2 = new Param();
        param2.Add("character_Level", dic2);

       BackendReturnObject bro= Backend.GameInfo.Insert("public_Info", param2);
       
       Debug.Log(bro);

    }

    /// <summary>
    /// Loads the player's item rows and logs one of two messages per row, depending on whether the
    /// row has a "map" key. A failed request or null JSON logs nothing.
    /// </summary>
    public void CheckKeY()
    {
        BackendReturnObject bro = Backend.GameInfo.GetPrivateContents("item");

        if (bro.IsSuccess())
        {
            JsonData data = bro.GetReturnValuetoJSON();

            if (data != null)
            {
                JsonData rows = data["rows"];
                // With no rows, the loop body never runs.
                for (int i = 0; i < rows.Count; i++)
                {
                    JsonData row = rows[i];

                    if (row.Keys.Contains("map"))
                    {
                        Debug.Log("있씁돠");


                    }
                    else
                    {
                        Debug.Log("없습돠");

                    }


                }
            }
        }
    }


    public void Logout()
    {
        Backend.BMember.Logout();
    }


    /// <summary>
    /// Takes the first item row's inDate, then fetches that row again by inDate to log it, its map
    /// number and its blue potion count. Each log line sends its own request, so this method makes
    /// five calls in all.
    /// </summary>
    public void GetPrivateTable()
    {
        Debug.Log(Backend.GameInfo.GetPrivateContents("item"));
        string gameInfo = Backend.GameInfo.GetPrivateContents("item").GetReturnValuetoJSON()["rows"][0]["inDate"]["S"].ToString();

        Debug.Log(Backend.GameInfo.GetContentsByIndate("item", gameInfo));
        Debug.Log(Backend.GameInfo.GetContentsByIndate("item", gameInfo).GetReturnValuetoJSON()["row"][0]["map"]["N"]);
        // The potion value is read as a list whose first element holds the blue_potion entry.
        Debug.Log(Backend.GameInfo.GetContentsByIndate("item", gameInfo).GetReturnValuetoJSON()["row"][0]["potion"][0]["blue_potion"]["N"]);
    }

}
