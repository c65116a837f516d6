/*
 * Plays a stage up to a death or a lost connection, then checks what the popups, the backend rows
 * and the scene change do next. Die is the shared setup: it sets HP on the server, loads the
 * stage, rides each rotator up to the requested floor and takes a hit from the Damge object, so
 * each death test starts with the popup open. Coins, gems, maps, potions and challenge counts are
 * checked by reading the player's rows back from the backend. Because Die loads the stage again,
 * it can be called twice in one test, and server values written between the calls carry over.
 */
using System.Collections.Generic;
using BackEnd;
using GoogleMobileAds.Api;
using Play;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Potions, pause, death, revive, retry and the server guard in a stage.</summary>
    public class StageReviveTests : StageTest
    {
        // A player of 5 HP loads the stage, climbs to the floor, takes a hit and waits for the death popup.
        static Player Die(int stage, int floor)
        {
            // Written before Load so the stage starts with 5 HP, which the "5 / 5" checks after a
            // revive confirm.
            Put("item", "hp", 5);
            Player player = Load(stage);
            for (int f = 2; f <= floor; f++)
            {
                // Floor 2 is reached through the collider named RotatorColider, and each floor f
                // above it through RotatorColider plus f - 1, so floor 3 uses RotatorColider2;
                // each ride gets 3.2 seconds.
                Host.Touch(f == 2 ? "RotatorColider" : "RotatorColider" + (f - 1), "Player");
                Host.Wait(3.2f);
            }
            // The hit followed by 2.2 seconds brings up the death popup that callers rely on.
            Host.Touch("Player", "Damge");
            Host.Wait(2.2f);
            return player;
        }

        static string Count(string column)
        {
            // challenge_success_count holds a list whose first entry carries one counter per
            // stage.
            return Row("character")["challenge_success_count"][0][column]["N"].ToString();
        }

        static void Potions(params int[] n)
        {
            // Arguments go in the order blue, orange, red, purple, rainbow, and all five must be
            // given.
            Put("item", "potion", new Dictionary<string, int> { { "blue_potion", n[0] }, { "orange_potion", n[1] }, { "red_potion", n[2] }, { "purple_potion", n[3] }, { "rainbow_potion", n[4] } });
        }

        [Fact]
        public void APotionIsTakenOnTheServerThenHealsAndNoneLeftDoesNothing()
        {
            NewPlayer();
            Put("item", "hp", 400);
            // Trace from 50 of 400 HP: blue +10 to 60 leaving 1, orange to 100 leaving 0, a second
            // orange with none left changes nothing, red to 180, purple to 380, and rainbow stops
            // at the 400 maximum.
            Potions(2, 1, 1, 1, 1);
            Item item = Load(1).stage_Quest_Achivement.item;
            Assert.Equal("50 / 400", item.player.ui.hp.text);
            string[] names = { "Blue", "Orange", "Orange", "Red", "Purple", "Rainbow" };
            int[] left = { 1, 0, 0, 0, 0, 0 };
            float[] hp = { 60, 100, 100, 180, 380, 400 };
            for (int i = 0; i < names.Length; i++)
            {
                Host.Tap("Item." + names[i] + "Potion");
                // The server count is checked after each tap, so the potion must leave the row
                // even when the heal is capped.
                Assert.Equal(left[i].ToString(), Row("item")["potion"][0][names[i].ToLower() + "_potion"]["N"].ToString());
                Assert.Equal(hp[i], (float)item.player.playerHp);
            }
            Assert.Empty(Engine.Errors);
            Assert.Equal("1", item.blue_potion_text.text);
            // An emptied potion's count text changes colour, shown by a red channel of 0.33.
            Assert.Equal(0.33f, item.orange_potion_text.color.r);
        }

        [Fact]
        public void PauseStopsTimeResumeGoesOnAndLeavingReturnsToMain()
        {
            NewPlayer();
            Player player = Load(2);
            float x = player.transform.position.x;
            Host.Tap("UI.GamePause");
            Assert.True(player.ui.PauseBagBackGround.activeSelf);
            Assert.False(player.ui.audioSource.isPlaying);
            // With the pause open, the stick is held right for a second and x must not change,
            // because time is stopped.
            Host.Stick(1, 0);
            Host.Wait(1);
            Assert.Equal(x, player.transform.position.x);
            Host.Tap("UI.SetActiveSetting");
            Assert.True(player.ui.setting.gameObject.activeSelf);

            Host.Tap("UI.GameRePlay");
            Host.Wait(1);
            Host.Stick(0, 0);
            Assert.False(player.ui.PauseBagBackGround.activeSelf);
            Assert.True(player.ui.audioSource.isPlaying);
            // The stick is still held after GameRePlay, so one second of play must move the player
            // more than 3.8 units to the right.
            Assert.True(player.transform.position.x - x > 3.8f);

            Host.Tap("UI.GamePause");
            Host.Tap("UI.MoveMain");
            Host.Wait(1.6f);
            Assert.Equal("Main", Engine.ActiveScene);
            // Leaving from the pause must restore timeScale to 1 in the lobby.
            Assert.Equal(1f, Time.timeScale);
        }

        [Fact]
        public void DeathShowsTheCloseUpAndACountdownThenPaysTheFloorCoinsAndGoesToMain()
        {
            NewPlayer();
            Player player = Die(2, 2);
            PopUpUi popUp = Find<PopUpUi>();
            // At death the camera zooms to an orthographic size of 2.86, and the floor reward for
            // stage 2, floor 2 reads x 100 (2*30 + 2*20).
            Assert.Equal(2.86f, player.deathCam.cam.orthographicSize);
            Assert.True(popUp.gameObject.activeSelf);
            Assert.Equal("x " + (2 * 30 + 2 * 20), player.stage_Quest_Achivement.item.floor_reward_Text.text);
            Host.Wait(3);
            // After 3 seconds TakedClick starts a countdown showing 6, with no coins paid yet.
            Host.Tap("PopUpUi.TakedClick");
            Assert.Equal("6", popUp.text.text);
            Assert.Equal("0", N("item", "coin"));
            Host.Wait(8.1f);
            Assert.Equal("Main", Engine.ActiveScene);
            // About 8 seconds later the lobby loads and 140 coins (2*40 + 2*30) have been paid.
            Assert.Equal((2 * 40 + 2 * 30).ToString(), N("item", "coin"));
        }

        [Fact]
        public void OnFloorOneOrOnSkipTheCoinsArePaidAndMainLoadsAtOnce()
        {
            NewPlayer();
            Player player = Load(3);
            // Falling to the bottom wall on floor 1 skips the popup: the canvas hides, Main loads
            // and 130 coins (40 + 3*30) are paid for stage 3.
            Host.Touch("Player", "VeryBottomFailWall");
            Host.Wait(2.2f);
            Assert.False(player.ui.canvas.gameObject.activeSelf);
            Assert.Equal("Main", Engine.ActiveScene);
            Assert.Equal((40 + 3 * 30).ToString(), N("item", "coin"));

            Die(3, 2);
            // Skip on the floor-2 popup adds 170 (2*40 + 3*30), for 300 in all.
            Host.Tap("PopUpUi.Skip");
            Host.Wait(2.1f);
            Assert.Equal("Main", Engine.ActiveScene);
            Assert.Equal((40 + 3 * 30 + 2 * 40 + 3 * 30).ToString(), N("item", "coin"));
        }

        [Fact]
        public void AnAdRevivesAtTheStartOfTheHighestFloorOnceAndTheNextDeathIsFinal()
        {
            NewPlayer();
            Player player = Die(3, 3);
            // One rewarded ad is shown and the revive begins at once.
            Host.Tap("AD_Controller.Ad_Save");
            Assert.Equal(1, RewardBasedVideoAd.Shown);
            Host.Wait(0.1f);
            // The player is placed at the start of floor 3, the highest reached, at x 10.47, z
            // 10.64559 and y between 18 and 18.2.
            Assert.Equal(new Vector2(10.47f, 10.64559f), new Vector2(player.transform.position.x, player.transform.position.z));
            Assert.InRange(player.transform.position.y, 18f, 18.2f);
            Host.Wait(4);
            Assert.Equal("5 / 5", player.ui.hp.text);
            Assert.False(player.ui.canvas.gameObject.activeSelf);
            // After the revive HP is back to 5, the popup canvas is hidden and the camera returns
            // from 2.86 to 6.4.
            Assert.Equal(6.4f, player.deathCam.cam.orthographicSize);
            Assert.Equal("(15" + Menu(87) + ")", player.stage_Quest_Achivement.item.setting_floor_current.text);
            // The backend must hold exactly one Ad_Log whose What_Ad is Revival.
            Assert.Single(BackendConsole.Logs, l => l.LogType == "Ad_Log" && l.Values["What_Ad"]["S"].ToString() == "Revival");

            // A second death after the revive goes straight to Main and pays 210 coins (3*40 +
            // 3*30).
            Host.Touch("Player", "VeryBottomFailWall");
            Host.Wait(2.2f);
            Assert.Equal("Main", Engine.ActiveScene);
            Assert.Equal((3 * 40 + 3 * 30).ToString(), N("item", "coin"));
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void WithRemoveAdTheReviveNeedsNoAd()
        {
            NewPlayer();
            Put("item", "Remove_Ad", 1);
            // NoFill makes no ad available; with Remove_Ad set, the popup shows ad_2 and the
            // revive still works with no ad shown.
            RewardBasedVideoAd.NoFill = true;
            Player player = Die(2, 2);
            Assert.True(Find<PopUpUi>().ad_2.activeSelf);
            Host.Tap("AD_Controller.Ad_Save");
            Host.Wait(4);
            Assert.Equal(0, RewardBasedVideoAd.Shown);
            Assert.Equal("5 / 5", player.ui.hp.text);
        }

        [Fact]
        public void TwentyGemsReviveAndFewerShowAWarning()
        {
            NewPlayer();
            Put("item", "gem", 19);
            Player player = Die(2, 2);
            // With 19 gems the revive only shows the gem warning, keeps all 19 and leaves the
            // popup open.
            Host.Tap("Item.GameSave_Gem");
            Assert.True(player.stage_Quest_Achivement.item.gem_warnning.activeSelf);
            Assert.Equal("19", N("item", "gem"));
            Assert.True(player.ui.canvas.gameObject.activeSelf);

            Put("item", "gem", 25);
            player = Die(2, 2);
            Host.Tap("Item.GameSave_Gem");
            // With 25 gems the revive takes 20, leaving 5, and restores HP.
            Host.Wait(4);
            Assert.Equal("5", N("item", "gem"));
            Assert.Equal("5 / 5", player.ui.hp.text);
            Assert.False(player.ui.canvas.gameObject.activeSelf);
        }

        [Fact]
        public void RetryTakesAMapUnlessUnlimitedAndStartsTheStageAgain()
        {
            NewPlayer();
            Put("item", "map", 3);
            Die(2, 2);
            // Retry spends one map, pays the same 140 coins as a death and starts stage 2 again.
            Host.Tap("PopUpUi.Item_Again");
            Host.Wait(2.2f);
            Assert.Equal("2", N("item", "map"));
            Assert.Equal((2 * 40 + 2 * 30).ToString(), N("item", "coin"));
            // Each start of stage 2 counts once: the Load in Die and the retry make 2, and the
            // second round makes 4.
            Assert.Equal("2", Count("stage_2_challenge_Count"));

            Put("item", "Unlimited_Map", 1);
            Die(2, 2);
            Host.Tap("PopUpUi.Item_Again");
            Host.Wait(2.2f);
            // With Unlimited_Map set, the map count stays at 2.
            Assert.Equal("2", N("item", "map"));
            Assert.Equal("4", Count("stage_2_challenge_Count"));
        }

        [Fact]
        public void ALostConnectionFreezesPlayUntilReconnectingAndALostLoadReloadsTheStage()
        {
            NewPlayer();
            Potions(1, 0, 0, 0, 0);
            Item item = Load(1).stage_Quest_Achivement.item;
            BackendConsole.ConnectionLost = true;
            // With the connection lost, the potion tap shows the server warning and stops time
            // without healing.
            Host.Tap("Item.BluePotion");
            Assert.True(item.server_warnning.activeSelf);
            Assert.Equal(0f, Time.timeScale);
            Assert.Equal(50f, (float)item.player.playerHp);
            BackendConsole.ConnectionLost = false;
            // After reconnecting, Server_Reset hides the warning, restores time and completes the
            // potion: HP 60 and no blue potions left on the server.
            Host.Tap("Item.Server_Reset");
            Assert.False(item.server_warnning.activeSelf);
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal(60f, (float)item.player.playerHp);
            Assert.Equal("0", Row("item")["potion"][0]["blue_potion"]["N"].ToString());

            BackendConsole.ConnectionLost = true;
            // A stage loaded while offline shows the warning at once.
            item = Load(2).stage_Quest_Achivement.item;
            Assert.True(item.server_warnning.activeSelf);
            BackendConsole.ConnectionLost = false;
            Host.Tap("Item.Server_Reset");
            Host.Wait(1);
            // Server_Reset here loads the stage again, so Item is looked up anew; a count of 1
            // shows only one of the two starts of stage 2 was recorded.
            Assert.False(Find<Item>().server_warnning.activeSelf);
            Assert.Equal("1", Count("stage_2_challenge_Count"));
        }
    }
}
