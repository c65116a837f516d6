/*
 * Checks the ranking panel's HP board and per-stage boards, as RankController fills them, and the
 * podium models of Rank_Animation. Counts builds the challenge_success_count map a test writes
 * into the character row. OpenRanking opens the panel by a Host command and finds the controller.
 * Board reads the ten slots by reflection into "name score" strings. Every test here also requires
 * Engine.Errors to stay empty, including the one that switches the network off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Play;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>The leaderboards: the HP board and the stage boards, ranked by the server from its players' rows
    /// (console.json) and mine.</summary>
    public class LobbyRankTests : LobbyTest
    {
        // My counts as the game writes them: stage n tried n + 3 times, cleared once where I hold a record.
        static Dictionary<string, int> Counts(params int[] cleared)
        {
            Dictionary<string, int> counts = new Dictionary<string, int>();
            // Writes two keys for each of stages 1 to 14, 28 keys in all. Tries are n + 3, so
            // stage 9 gets 12. Successes are 1 only when n is listed in cleared, otherwise 0.
            for (int n = 1; n <= 14; n++)
            {
                counts["stage_" + n + "_challenge_Count"] = n + 3;
                counts["stage_" + n + "_success_Count"] = cleared.Contains(n) ? 1 : 0;
            }
            return counts;
        }

        // In the lobby, the ranking button opens the panel (the HP board, loaded as the lobby opened).
        static RankController OpenRanking()
        {
            // The panel is opened by name and given 0.1 s before the controller is looked up.
            Host.Run("open rankPanel");
            Host.Wait(0.1f);
            return Find<RankController>();
        }

        static string[] Board(RankController rank)
        {
            // Slots are read by field name (rank_1_nickname … rank_10_score), so each must be a
            // public Text field on RankController. A slot whose name and score are both empty
            // reads as " ".
            Func<string, string> text = name => ((Text)typeof(RankController).GetField(name).GetValue(rank)).text;
            return Enumerable.Range(1, 10).Select(n => text("rank_" + n + "_nickname") + " " + text("rank_" + n + "_score")).ToArray();
        }

        [Fact]
        public void ANewPlayerSeesTheHpBoardWithItsRankTheTopTenAndTheTopThreeHeroes()
        {
            Player();
            Lobby();
            RankController rank = OpenRanking();

            // A new player is 11th with 100 HP and 0 tries and successes. The rate then shows X
            // rather than a percentage.
            Assert.Equal(new[] { "11", "100", "0", "0", "X" }, new[] { rank.rank_TEXT.text, rank.bestTime.text, rank.challenge_Count.text, rank.success_Count.text, rank.success_Probability.text });
            // Highest HP first. Ivy's 100 equals the player's 100, yet Ivy holds tenth and the
            // player is 11th.
            Assert.Equal(new[] { "Ariel 250", "검은기사 220", "Bastian 200", "Celine 180", "Dorian 160", "Elara 150", "Fenrir 130", "Gwen 120", "Hugo 110", "Ivy 100" }, Board(rank));
            Assert.Equal(new[] { "4", "8", "10" }, new[] { rank.rank_4.text, rank.rank_8.text, rank.rank_10.text });
            Assert.Equal("Ariel", rank.rank_1_nickname_UpPoistion.text);
            Assert.Equal(FontStyle.Bold, rank.rank_2_nickname.fontStyle); // a Hangul name
            Assert.Equal(FontStyle.Normal, rank.rank_3_nickname.fontStyle);
            Rank_Animation podium = Find<Rank_Animation>();
            // All three podium models are shown for the HP board, and the third one's animator is
            // in its revival state.
            Assert.True(podium.king.activeSelf && podium.durabel_2.activeSelf && podium.duver_3.activeSelf);
            Assert.True(podium.animator3.GetCurrentAnimatorStateInfo(0).IsName("revival"));
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void AStageOneClearPlacesMeOnItsBoardWithMyCountsAndRate()
        {
            Player();
            Lobby();
            Host.Tap("LevelMove.SetStage1");
            // Waiting 65.5 s before the goal touch makes the run slower than the three fastest
            // stage-1 records (41 to 55 s) and faster than Ariel's 01:11, so the player lands
            // fourth.
            Host.Wait(65.5f);
            Host.Touch("RotatorColider8", "Player");
            Host.Wait(2.5f);
            Host.Tap("ClearPopup.MoveMain");
            Host.Wait(2);
            RankController rank = OpenRanking();

            Host.Tap("RankController.Rank_Stage1");
            // One try and one success give a rate of 100.00%, with two decimals.
            Assert.Equal(new[] { "4", "01:03:50", "1", "1", "100.00%" }, new[] { rank.rank_TEXT.text, rank.bestTime.text, rank.challenge_Count.text, rank.success_Count.text, rank.success_Probability.text });
            Assert.Equal(new[] { "Fenrir 00:41:35000", "Celine 00:47:80000", "Hugo 00:55:62000" }, Board(rank).Take(3));
            // Only the name and the minutes:seconds prefix of the player's own slot are asserted.
            Assert.StartsWith("Tester1 01:03:", Board(rank)[3]);
            Assert.Equal(new[] { "Ariel 01:11:40000", "Dorian 01:55:45000" }, new[] { Board(rank)[4], Board(rank)[9] });
            Rank_Animation podium = Find<Rank_Animation>();
            Assert.False(podium.king.activeSelf); // the HP board's first is gone
            Assert.True(podium.skeleton_knight.activeSelf && podium.queen_2.activeSelf && podium.king_Sentry_3.activeSelf);
            // The selected tab's label takes MainServer_Stage.whight, and the HP tab's label must
            // differ from it.
            Assert.Equal(Find<MainServer_Stage>().whight, rank.stage1_Text.color);
            Assert.NotEqual(rank.stage1_Text.color, rank.Hp_Text.color);

            // No record on stage 2.
            Host.Tap("RankController.Rank_Stage2");
            // With no stage-2 record, the rank is -, the time 00:00:00 and both counts 0.
            Assert.Equal(new[] { "-", "00:00:00", "0", "0" }, new[] { rank.rank_TEXT.text, rank.bestTime.text, rank.challenge_Count.text, rank.success_Count.text });

            // With the connection lost, stage 3's tab still opens, on an empty board with no heroes.
            Host.Run("network off");
            Host.Tap("RankController.Rank_Stage3");
            Assert.Equal(Find<MainServer_Stage>().whight, rank.stage3_Text.color);
            Assert.All(Board(rank), slot => Assert.Equal(" ", slot));
            // Every GameObject field of Rank_Animation is checked, so no model of any board may
            // stay active.
            Assert.DoesNotContain(typeof(Rank_Animation).GetFields(), f => f.GetValue(podium) is GameObject model && model.activeSelf);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void StagesNineToElevenShowTheirOwnBestTimeAndCounts()
        {
            Player();
            // Best times are written in seconds as doubles, and the expected labels below read
            // 01:10:50, 01:21:25 and 01:32:75.
            Update("Public_Info", "stage_nine", 70.5, "stage_ten", 81.25, "stage_eleven", 92.75);
            // Counts gives stage n a try count of n + 3, which yields 12, 13 and 14 for stages 9,
            // 10 and 11.
            Update("character", "stage", 12, "challenge_success_count", Counts(9, 10, 11));
            Lobby();
            RankController rank = OpenRanking();

            // Each tab is tapped and its two labels read straight away, so the six strings come
            // out in stage order, time then tries.
            string[] seen = new[] { "Rank_Stage9", "Rank_Stage10", "Rank_Stage11" }.SelectMany(tab =>
            {
                Host.Tap("RankController." + tab);
                return new[] { rank.bestTime.text, rank.challenge_Count.text };
            }).ToArray();
            Assert.Equal(new[] { "01:10:50", "12", "01:21:25", "13", "01:32:75", "14" }, seen);
            Assert.Empty(Engine.Errors);
        }
    }
}
