using System;
using System.Collections.Generic;
using System.Linq;
using Play;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>The leaderboards: the HP board and the stage boards, ranked by the server from its users' rows.</summary>
    public class LobbyRankTests : LobbyTest
    {
        // Ten players, each on their own device: player i has 100 + 10·i HP, hero i + 3, and took 60 + i + 0.25 s
        // on each stage column given (player 1 the fastest). Then I sign up on my own phone.
        static void Ranked(params string[] stages)
        {
            for (int i = 1; i <= 10; i++)
            {
                Host.Run("device phone-" + i);
                SignUp("Player" + i);
                Update("item", "hp", 100 + 10 * i);
                Update("Public_Info", "current_character", i + 3);
                foreach (string stage in stages) Update("Public_Info", stage, 60 + i + 0.25);
            }
            Host.Run("device phone-me");
            SignUp("용사");
        }

        // My counts as the game writes them: stage n tried n + 3 times, cleared once where I hold a record.
        static Dictionary<string, int> Counts(params int[] cleared)
        {
            Dictionary<string, int> counts = new Dictionary<string, int>();
            for (int n = 1; n <= 14; n++)
            {
                counts["stage_" + n + "_challenge_Count"] = n + 3;
                counts["stage_" + n + "_success_Count"] = cleared.Contains(n) ? 1 : 0;
            }
            return counts;
        }

        // The lobby, then the ranking button opens the panel (its Start shows the HP board).
        static RankController OpenRanking()
        {
            Lobby();
            Host.Run("open rankPanel");
            Host.Wait(0.1f);
            return Find<RankController>();
        }

        static string[] Board(RankController rank)
        {
            Func<string, string> text = name => ((Text)typeof(RankController).GetField(name).GetValue(rank)).text;
            return Enumerable.Range(1, 10).Select(n => text("rank_" + n + "_nickname") + " " + text("rank_" + n + "_score")).ToArray();
        }

        [Fact]
        public void TheHpBoardShowsMyRankTheTopTenAndTheTopThreeHeroes()
        {
            Ranked();
            Update("item", "hp", 135);
            RankController rank = OpenRanking();

            Assert.Equal(new[] { "8", "135", "0", "0", "X" }, new[] { rank.rank_TEXT.text, rank.bestTime.text, rank.challenge_Count.text, rank.success_Count.text, rank.success_Probability.text });
            Assert.Equal(new[] { "Player10 200", "Player9 190", "Player8 180", "Player7 170", "Player6 160", "Player5 150", "Player4 140", "용사 135", "Player3 130", "Player2 120" }, Board(rank));
            Assert.Equal(new[] { "4", "8", "10" }, new[] { rank.rank_4.text, rank.rank_8.text, rank.rank_10.text });
            Assert.Equal("Player10", rank.rank_1_nickname_UpPoistion.text);
            Assert.Equal(FontStyle.Bold, rank.rank_8_nickname.fontStyle); // a Hangul name
            Assert.Equal(FontStyle.Normal, rank.rank_9_nickname.fontStyle);
            Rank_Animation podium = Find<Rank_Animation>();
            Assert.True(podium.king.activeSelf && podium.durabel_2.activeSelf && podium.duver_3.activeSelf);
            Assert.True(podium.animator3.GetCurrentAnimatorStateInfo(0).IsName("revival"));
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void AStageBoardShowsTimesAndMyRecordCountsAndRate()
        {
            Ranked("stage_one", "stage_two");
            Update("Public_Info", "stage_one", 62.5);
            Update("character", "stage", 2, "challenge_success_count", Counts(1));
            RankController rank = OpenRanking();

            Host.Tap("RankController.Rank_Stage1");
            Assert.Equal(new[] { "3", "01:02:50", "4", "1", "25.00%" }, new[] { rank.rank_TEXT.text, rank.bestTime.text, rank.challenge_Count.text, rank.success_Count.text, rank.success_Probability.text });
            Assert.Equal(new[] { "Player1 01:01:25000", "Player2 01:02:25000", "용사 01:02:50000", "Player3 01:03:25000" }, Board(rank).Take(4));
            Assert.Equal("Player9 01:09:25000", Board(rank)[9]);
            Rank_Animation podium = Find<Rank_Animation>();
            Assert.False(podium.king.activeSelf); // the HP board's first is gone
            Assert.True(podium.king_Sentry.activeSelf && podium.skeleton_king_2.activeSelf && podium.king_knight_3.activeSelf);
            Assert.Equal(Find<MainServer_Stage>().whight, rank.stage1_Text.color);
            Assert.NotEqual(rank.stage1_Text.color, rank.Hp_Text.color);

            // No record on stage 2.
            Host.Tap("RankController.Rank_Stage2");
            Assert.Equal(new[] { "-", "00:00:00", "5", "0", "0.00%" }, new[] { rank.rank_TEXT.text, rank.bestTime.text, rank.challenge_Count.text, rank.success_Count.text, rank.success_Probability.text });
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void StagesNineToElevenShowTheirOwnBestTimeAndCounts()
        {
            Ranked("stage_nine", "stage_ten", "stage_eleven");
            Update("Public_Info", "stage_nine", 70.5, "stage_ten", 81.25, "stage_eleven", 92.75);
            Update("character", "stage", 12, "challenge_success_count", Counts(9, 10, 11));
            RankController rank = OpenRanking();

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
