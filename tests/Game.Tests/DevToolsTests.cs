/*
 * Works the Dev scene's developer tools and bundled demos, plus the Main scene's hack detector, by
 * taps and typing through Host. It checks what they log, write to the console's rows, schedule,
 * share or move. OpenDev signs up a player, switches to Dev and returns only the log lines the
 * scene wrote on starting, so assertions can slice the log by position. The server tests read the
 * logged-in account's private rows through Row and change console settings such as ServerStatus
 * and VersionType to steer the answers. The demo test follows sprites, a dragged panel and sibling
 * order frame by frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Assets.SimpleAndroidNotifications;
using BackEnd;
using EasyMobile;
using EasyMobile.Demo;
using LitJson;
using Play;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>The Dev scene's developer tools and bundled demos, and the Main scene's hack detector.</summary>
    public class DevToolsTests : GameTest
    {
        // A player with a nickname opens the Dev scene; the lines logged from then on.
        static List<string> OpenDev()
        {
            SignUp();
            // The log's length is taken before the scene switch so the returned list holds only
            // what the Dev scene wrote; one FrameStep lets its starting code run.
            int from = Engine.Log.Count;
            Host.Run("scene Dev");
            Host.Wait(Engine.FrameStep);
            return Engine.Log.Skip(from).ToList();
        }

        static JsonData Row(string table)
        {
            // Gives the first private row of the table for the logged-in account and expects at
            // least one row to exist.
            return Backend.GameInfo.GetPrivateContents(table).GetReturnValuetoJSON()["rows"][0];
        }

        [Fact]
        public void ServerToolsSignUpLogInNameAndWriteTheDeveloperRowsLoggingEachAnswer()
        {
            OpenDev();
            // The typed password is the one the developer sign-up uses; the log-ins at the end
            // show it opens account devtester.
            Host.Type("Server.password", "s3cret");
            int from = Engine.Log.Count;
            // The order matters: the sign-up creates the account the log-in opens, and the
            // nickname is created before GetUserNickname reads it.
            foreach (string action in new[] { "CustomSignUp", "CustomLogin", "ACreateNickname", "GetUserNickname", "ARefreshTheBackendToken",
                "GameInfoInsert", "GameInfoInsert2", "GameInfoDelete2222", "GameInfoUpdate", "CheckKeY", "GetPrivateTable", "GetUserInfo" })
                Host.Tap("Server." + action);
            List<string> log = Engine.Log.Skip(from).ToList();

            Assert.Empty(Engine.Errors);
            // The sign-up and log-in each log a dashed header, the raw status and answer, then the
            // status code alone, so the first six lines hold 201 and then 200.
            Assert.Equal(new[] { "-------------CustomSignUp-------------", "StatusCode : 201\nReturnValue : {}", "201",
                "-------------CustomLogin-------------", "StatusCode : 200\nReturnValue : {}", "200" }, log.Take(6));
            Assert.Contains("NickName is NOT null which is dddd", log);
            // The fixed inDate of the update finds no row.
            Assert.Equal(1, log.Count(l => l == "StatusCode : 404\nReturnValue : {\"message\":\"no such row\"}"));
            Assert.Single(log, "있씁돠");
            Assert.Equal(new[] { "0", "0" }, log.Skip(log.Count - 3).Take(2)); // the map and the blue potion by inDate
            // GetUserInfo, the last action, logs the user's info with the nickname made earlier.
            Assert.Contains("\"nickname\":\"dddd\"", log.Last());

            // The developer account holds its starting rows, the dev-only tables and its nickname.
            JsonData item = Row("item");
            Assert.Equal("0", item["map"]["N"].ToString());
            Assert.Equal("100", item["hp"]["N"].ToString());
            Assert.Equal("1", item["character"]["M"]["King's_knight"]["N"].ToString());
            Assert.False(item.ContainsKey("mapss"));
            Assert.Equal("1", Row("character")["character_Level"]["M"]["King's_knight_Level"]["N"].ToString());
            Assert.Equal("0", Row("Public_Info")["current_character"]["N"].ToString());
            Assert.Equal("0", Row("Statistic")["Random_Hidden"]["N"].ToString());
            Assert.Equal("1", Row("public_Info")["character_Level"]["M"]["King's_knight_Level"]["N"].ToString());
            // GameInfoDelete removes the item row itself, so the table is read directly, since Row
            // would find no row to index.
            Host.Tap("Server.GameInfoDelete");
            Assert.Equal(0, Backend.GameInfo.GetPrivateContents("item").GetReturnValuetoJSON()["rows"].Count);

            Host.Tap("Server.Logout");
            // After Logout no session is left, so the user-info ask answers 401; the account
            // remains and only the typed password opens it.
            Assert.Equal("401", Backend.BMember.GetUserInfo().GetStatusCode());
            Assert.False(Backend.BMember.CustomLogin("devtester", "devtester", "").IsSuccess());
            Assert.True(Backend.BMember.CustomLogin("devtester", "s3cret", "").IsSuccess());
        }

        [Fact]
        public void BackendUtilsTestLogsOutAtStartAndLogsTheServersTimeStatusAndVersion()
        {
            List<string> log = OpenDev();
            // Ten seconds lets the scene's starting work finish before checking that no error was
            // raised.
            Host.Wait(10);
            Assert.Empty(Engine.Errors);

            // The first line is a time within a minute of the machine's real UTC clock; after one
            // more line, exactly two follow, a 200 status and a hash line.
            Assert.True(Math.Abs((DateTime.Parse(log[0]).ToUniversalTime() - DateTime.UtcNow).TotalMinutes) < 1);
            Assert.Equal(new[] { "StatusCode : 200\nReturnValue : {}", "StandInGoogleHash=" }, log.Skip(2));
            // The scene logged the player out on starting, so the user-info ask gets 401.
            Assert.Equal("401", Backend.BMember.GetUserInfo().GetStatusCode());

            int from = Engine.Log.Count;
            // Each check is tapped in a plain and an A-prefixed form that log the same answer, so
            // each answer appears twice.
            foreach (string action in new[] { "GetServerTime", "AGetServerTime", "GetServerStatus", "AGetServerStatus", "GetLatestVersion", "AGetLatestVersion" })
                Host.Tap("BackendUtilsTest." + action);
            log = Engine.Log.Skip(from).ToList();
            Assert.Equal(2, log.Count(l => l.Contains("\"utcTime\"")));
            Assert.Equal(2, log.Count(l => l == "온라인"));
            Assert.Equal(2, log.Count(l => l == "0.0.63선택 업데이트"));

            // The operator puts the server under maintenance and forces the update.
            BackendConsole.ServerStatus = 2;
            BackendConsole.VersionType = 2;
            Host.Tap("BackendUtilsTest.GetServerStatus");
            Host.Tap("BackendUtilsTest.GetLatestVersion");
            // Status lines are filtered out and the last two remaining are compared, which are the
            // status and version texts after the console changed.
            Assert.Equal(new[] { "점검", "0.0.63강제 업데이트" }, Engine.Log.Where(l => !l.StartsWith("StatusCode")).TakeLast(2));
        }

        [Fact]
        public void WhenTheServerWontInitializeTheToolsOnlyLogTheFailure()
        {
            Host.Run("network off");
            Host.Start("Dev");
            Host.Wait(1);
            // With the network off the backend never initializes, and the scene logs a single
            // failure line with no error.
            Assert.Equal(new[] { "Failed to initialize the backend" }, Engine.Log);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void AHackDetectionWritesItsHackLogAndQuits()
        {
            SignUp();
            Host.Run("scene Main");
            string gamer = Backend.BMember.GetUserInfo().GetReturnValuetoJSON()["row"]["inDate"].ToString();
            foreach (string hack in new[] { "Dll_Inject", "SppedHack" })
            {
                // The quit flag is cleared on each pass so each hack must request its own quit.
                Engine.QuitRequested = false;
                Host.Tap("Hack_Detector.Hack_Detection_" + hack);
                Assert.True(Engine.QuitRequested);
                BackendConsole.Log row = BackendConsole.Logs.Last();
                // The newest console log is a Hack_Log for the signed-up player's inDate, with the
                // hack's name stored as a string under What_Hack.
                Assert.Equal(new[] { "Hack_Log", gamer, hack }, new[] { row.LogType, row.GamerInDate, row.Values["What_Hack"]["S"].ToString() });
            }
        }

        [Fact]
        public void NotificationButtonsScheduleAndCancelAndSharingSharesAScreenshot()
        {
            OpenDev();
            foreach (string button in new[] { "Map", "Coin", "Gem", "Potion" })
                Host.Tap("NotificationExample.Notification_Ad_" + button);
            Host.Tap("NotificationExample.Notification_Test");
            // In tap order, the four ad buttons schedule 1 minute, 2, 4 and 3 hours, and the test
            // button 3 seconds.
            Assert.Equal(new[] { TimeSpan.FromMinutes(1), TimeSpan.FromHours(2), TimeSpan.FromHours(4), TimeSpan.FromHours(3), TimeSpan.FromSeconds(3) },
                NotificationManager.Scheduled.Select(n => n.Item1));
            // The titles follow the same order; the test notification has the same title as the
            // potion's.
            Assert.Equal(new[] { "지도", "코인", "보석", "포션", "포션" }, NotificationManager.Scheduled.Select(n => n.Item2));
            Host.Tap("NotificationExample.CancelAll");
            Assert.Empty(NotificationManager.Scheduled);

            GameObject text = Find<SharingDemo>().onthetoptext;
            Assert.False(text.activeSelf);
            Host.Tap("SharingDemo.TextOn");
            Assert.True(text.activeSelf);
            // TextOn shows the text only briefly: 0.05 s later it is hidden again.
            Host.Wait(0.05f);
            Assert.False(text.activeSelf);
            Host.Tap("SharingDemo.OneStepSharing");
            // A single share is recorded, carrying a screenshot name and a caption.
            Assert.Equal(Tuple.Create("OnTheTop_Screenshot", "OntheTop"), Sharing.Shared.Single());
        }

        static Transform LastChild(Transform parent)
        {
            // Transform's child list is not public here, so it is read by reflection to learn
            // sibling order; in Unity UI the last child is drawn on top.
            return ((List<Transform>)typeof(Transform).GetProperty("Children", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(parent)).Last();
        }

        [Fact]
        public void DemosShowTheIconCycleTheSpritesDragThePanelAndBringTheElementToFront()
        {
            OpenDev();
            IconPreview preview = Find<IconPreview>();
            // IconPreview has made exactly one child whose name starts with icon.
            GameObject icon = Engine.Objects.Single(o => o.name.StartsWith("icon") && o.transform.parent == preview.transform);
            Assert.Equal("icon0", icon.name);
            Assert.IsType<RectTransform>(icon.transform);
            Assert.Same(preview.icons[0], icon.GetComponent<Image>().sprite);

            ChageImage anim = Find<ChageImage>();
            List<Sprite> shown = new List<Sprite> { anim.image.sprite };
            // Over ten frames a sprite is recorded only when it changes, so the expected run lists
            // every sprite once in order and then the first again, proving the cycle wraps within
            // those frames.
            for (int i = 0; i < 10; i++)
            {
                Host.Wait(Engine.FrameStep);
                if (anim.image.sprite != shown.Last()) shown.Add(anim.image.sprite);
            }
            Assert.Equal(anim.sprites.Concat(anim.sprites.Take(1)), shown);

            // The canvas centre is at y 960: the pointer at 800 puts the panel at local y -160.
            Transform panel = Find<Drag>().transform;
            // Pairs of pointer y and expected panel y: 800 gives 800 - 960 = -160, but 1500 (540)
            // is held at -120 and 100 (-860) at -294, so the panel's y stays between -294 and
            // -120.
            foreach (var drag in new[] { Tuple.Create(800f, -160f), Tuple.Create(1500f, -120f), Tuple.Create(100f, -294f), Tuple.Create(800f, -160f) })
            {
                Input.mousePosition = new Vector3(3, drag.Item1, 0);
                Host.Tap("Drag.OnDrag");
                // Compared to three decimal places, since the position is a float worked out from
                // the pointer.
                Assert.Equal(drag.Item2, panel.localPosition.y, 3);
            }
            Host.Tap("Drag.OnEndDrag");
            // Ending the drag sets the panel to the lower bound, -294, whatever y the last drag
            // left (-160 here).
            Assert.Equal(new Vector3(0, -294, 0), panel.localPosition);

            GameObject front = Find<BringToFront>().gameObject;
            // BringToFront starts as its parent's last child.
            Assert.Same(front.transform, LastChild(front.transform.parent));
            Engine.Objects.Single(o => o.name == "backElement").transform.SetAsLastSibling();
            // Another element is moved last, then switching the front element off and on puts it
            // last again, so enabling it brings it to the front.
            front.SetActive(false);
            front.SetActive(true);
            Assert.Same(front.transform, LastChild(front.transform.parent));
            Assert.Empty(Engine.Errors);
        }
    }
}
