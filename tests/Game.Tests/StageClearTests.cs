/*
 * Checks what happens at the top of a stage. Clear plays stage 2 for about 65 seconds, touches the
 * top trigger and reads the coin reward from the popup. The tests then follow the popup's buttons,
 * back to Main or on to stage 5. Server rows are read only after the tap and a wait of two or
 * three seconds, so the values checked are the ones written on leaving the popup.
 */
using System.Linq;
using BackEnd;
using GoogleMobileAds.Api;
using Play;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class StageClearTests : StageTest
    {
        /// <summary>Stage 2 after a minute and five seconds, then the top: the coins on offer.</summary>
        static int Clear(Player player)
        {
            // The time recorded for this run is 65.5 seconds, which the popup shows as "01:05:50"
            // and the server keeps in stage_two.
            Host.Wait(64.5f);
            Host.Touch("RotatorColider8", "Player");
            Host.Wait(2.5f);
            // The reward text has two leading characters, "x " as the ad test shows, so
            // Substring(2) leaves only the number.
            return int.Parse(player.stage_Quest_Achivement.item.reward_Text.text.Substring(2));
        }

        [Fact]
        public void AtTheTopPlayStopsAndThePopupShowsTimeRewardHeroBonusAndNew()
        {
            NewPlayer();
            // Character 13 earns the hero bonus, shown as 0.3 of the reward rounded by
            // Mathf.RoundToInt; for example, a reward of 620 shows "+ 186".
            Put("Public_Info", "current_character", 13);
            Player player = Load(2);
            int reward = Clear(player);
            Item item = player.stage_Quest_Achivement.item;

            Assert.True(Find<ClearPopup>().gameObject.activeSelf);
            Assert.False(Find<Timer>().enabled);
            Assert.Equal("01:05:50", item.clearTime_Text.text);
            Assert.Equal("BEST 01:05:50", item.bestTime_Text.text);
            Assert.True(item.new_text.gameObject.activeSelf);
            Assert.InRange(reward, 600, 650);
            Assert.Equal("<b>캐릭터보너스</b>\n+ " + Mathf.RoundToInt(reward * 0.3f), item.chr_Bonus_Text.text);
            float x = player.transform.position.x;
            // Once the stage is cleared, play has stopped, so pushing the stick right for half a
            // second leaves x where it was.
            Host.Stick(1, 0);
            Host.Wait(0.5f);
            Assert.Equal(x, player.transform.position.x);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void TheAdDoublesTheRewardOnceAndLogsIt()
        {
            NewPlayer();
            int reward = Clear(Load(2));
            Host.Tap("AD_Controller.Ad_Coin_Reward_double");
            Host.Wait(1);
            // The second tap must not show a second ad: Shown stays 1 and the reward is doubled
            // only once.
            Host.Tap("AD_Controller.Ad_Coin_Reward_double");
            Host.Wait(1);
            Assert.Equal("x " + 2 * reward, Find<Item>().reward_Text.text);
            Assert.Equal(1, RewardBasedVideoAd.Shown);
            BackendConsole.Log log = BackendConsole.Logs.Single(l => l.LogType == "Ad_Log");
            Assert.Equal("Ad_Coin_Reward_x2", log.Values["What_Ad"]["S"].ToString());
            // The ad log keeps the old and new rewards as numbers; for a reward of 620 it holds
            // 620 and 1240.
            Assert.Equal(reward + " " + 2 * reward, log.Values["Previous_Reward"]["N"] + " " + log.Values["After_Reward"]["N"]);
            Host.Tap("ClearPopup.MoveMain");
            Host.Wait(2);
            Assert.Equal((2 * reward).ToString(), N("item", "coin"));
        }

        [Fact]
        public void ThePopupsWayHomeKeepsTheTimeUnlocksTheNextStageAndPays()
        {
            NewPlayer();
            Put("character", "stage", 2);
            int reward = Clear(Load(2));
            Host.Tap("ClearPopup.MoveMain");
            Host.Wait(2);

            // stage_two holds the time in seconds, compared here to one decimal.
            Assert.Equal(65.5f, float.Parse(N("Public_Info", "stage_two")), 1);
            // The stage row had 2 as its highest unlocked stage, so clearing stage 2 raises it to
            // 3.
            Assert.Equal("3", N("character", "stage"));
            // challenge_success_count is a list whose first element holds the counters for each
            // stage.
            LitJson.JsonData counts = Row("character")["challenge_success_count"][0];
            Assert.Equal("1 1", counts["stage_2_challenge_Count"]["N"] + " " + counts["stage_2_success_Count"]["N"]);
            Assert.Equal(reward.ToString(), N("item", "coin"));
            MainServer_Stage map = Find<MainServer_Stage>();
            Assert.Same(map.sprites_Star, map.stage2_Icon.sprite);
            Assert.Equal("BEST TIME\n01:05:50", map.stage2_BestTime.text);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void ASlowerClearOfAnEarlierStageKeepsRecordAndUnlock()
        {
            NewPlayer();
            Put("character", "stage", 5);
            // An existing record of 10 seconds beats this 65.5-second clear, so the popup shows no
            // NEW text, the best stays "00:10:00", and neither stage_two nor the unlocked stage 5
            // changes.
            Put("Public_Info", "stage_two", 10);
            Clear(Load(2));
            Item item = Find<Item>();
            Assert.False(item.new_text.gameObject.activeSelf);
            Assert.Equal("BEST 00:10:00", item.bestTime_Text.text);
            Host.Tap("ClearPopup.MoveMain");
            Host.Wait(2);
            Assert.Equal("10", N("Public_Info", "stage_two"));
            Assert.Equal("5", N("character", "stage"));
        }

        [Fact]
        public void ThePopupGoesOnToStageFive()
        {
            NewPlayer();
            Clear(Load(2));
            Host.Tap("ClearPopup.MoveStage5");
            Host.Wait(3);
            // MoveStage5 loads stage 5 straight from the popup, and that load counts one attempt
            // at stage 5.
            Assert.Equal(5, (int)Find<Item>().what_Stage);
            Assert.Equal("1", Row("character")["challenge_success_count"][0]["stage_5_challenge_Count"]["N"].ToString());
            Assert.Empty(Engine.Errors);
        }
    }
}
