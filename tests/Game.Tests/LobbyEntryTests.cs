/*
 * Sets up a player's server rows with LobbyTest's Player and Update, enters the lobby and checks
 * what its components show. That covers item counts, potions, the hero on show, stage icons and
 * best times, the notice's daily maps and the month gem's daily pay. Host.Later moves the server
 * clock in hours. Each Lobby call enters again, so the once-a-day checks run anew against the
 * stored save_time. Values are read back both from the labels and from the rows through Column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BackEnd;
using Play;
using Xunit;

namespace Game.Tests
{
    /// <summary>Entering the lobby, the daily maps and the month-gem payout.</summary>
    public class LobbyEntryTests : LobbyTest
    {
        [Fact]
        public void EnteringTheLobbyShowsWhatTheServerHolds()
        {
            Player(3);
            // Update takes key and value pairs; a save_time of now means no daily maps, so map
            // stays 2.
            Update("item", "coin", 1234, "gem", 56, "hp", 130, "map", 2, "save_time", ServerNow(),
                "potion", new Dictionary<string, int> { { "blue_potion", 3 }, { "red_potion", 0 }, { "orange_potion", 0 }, { "purple_potion", 0 }, { "rainbow_potion", 1 } });
            // A best time of 65.5 seconds is shown below as 01:05:50: one minute, five seconds and
            // 50 hundredths.
            Update("Public_Info", "stage_one", 65.5);
            Lobby();

            MainServer server = Find<MainServer>();
            // Counts of a thousand or more get a thousands separator, 1234 as 1,234.
            Assert.Equal(new[] { "1,234", "56", "130", "2" }, new[] { server.coin_amount.text, server.gem_amount.text, server.hp_amount.text, server.map_amount.text });
            MainServer_Potion potion = Find<MainServer_Potion>();
            Assert.Equal("x 3", potion.blue_potion_text.text);
            // An owned potion shows its effect text with the value in yellow, while a potion with
            // none shows menu row 119.
            Assert.Equal(Menu(15) + "<color=yellow>10</color>" + Menu(16), potion.blue_potion_explain_text.text);
            Assert.Equal("x 0", potion.red_potion_text.text);
            Assert.Equal(Menu(119), potion.red_potion_explain_text.text);
            Assert.Equal("x 1", potion.rainbow_potion_text.text);

            // The hero every account starts with (current_character 2), with its detail.
            Main_Server_Chr_Select select = Find<Main_Server_Chr_Select>();
            Assert.Equal("Tester1", select.nickname.text);
            Assert.True(select.king_knight.activeSelf);
            Assert.Equal(Menu(73), select.chr_Change_Or_Purchase_Text.text);
            Assert.Equal("1" + Menu(74), select.level_Text.text);
            Assert.Equal("Lv 1", Find<MainServer_Chr>().king_knight_Lv_Text.text);

            // Stages 1 and 2 cleared, 3 reached, 4 still dark; stage 1's best time.
            MainServer_Stage stage = Find<MainServer_Stage>();
            Assert.Same(stage.sprites_Star, stage.stage2_Icon.sprite);
            Assert.Same(stage.sprites_Lock, stage.stage3_Icon.sprite);
            Assert.True(stage.stage3_Start_Shadow.enabled);
            Assert.False(stage.stage4_Start_Shadow.enabled);
            // Only stage 1 has a stored time, so stage 2's label shows the heading alone.
            Assert.Equal("BEST TIME\n01:05:50", stage.stage1_BestTime.text);
            Assert.Equal("BEST TIME", stage.stage2_BestTime.text);
            // Nine seconds of the lobby running must raise no error.
            Host.Wait(9);
            Assert.Empty(UnityEngine.Engine.Errors);
        }

        [Fact]
        public void TheStoredHeroIsTheOneOnShow()
        {
            Player();
            Update("Public_Info", "current_character", 5);
            Lobby();
            Main_Server_Chr_Select select = Find<Main_Server_Chr_Select>();
            Assert.True(select.skeleton_king.activeSelf);
            Assert.False(select.king_knight.activeSelf);
            Assert.Equal(Menu(102), select.chr_Change_Or_Purchase_Text.text); // not owned yet
        }

        [Fact]
        public void WithEveryStageClearedStageTwelveIsLitToo()
        {
            // Player(13) has every stage cleared; stage 12 then takes the star at stage 11's scale
            // and position.
            Player(13);
            Lobby();
            MainServer_Stage stage = Find<MainServer_Stage>();
            Assert.True(stage.stage12_Start_Shadow.enabled);
            Assert.Same(stage.sprites_Star, stage.stage11_Icon.sprite);
            Assert.Same(stage.sprites_Star, stage.stage12_Icon.sprite);
            Assert.Equal(stage.stage11_Icon.transform.localScale, stage.stage12_Icon.transform.localScale); // as a star sits
            Assert.Equal(stage.stage11_Icon.transform.localPosition, stage.stage12_Icon.transform.localPosition);
        }

        [Fact]
        public void PastStageOneTheNoticesMapsComeOnceADayOfServerTime()
        {
            // The notice's content sets the number of daily maps, 3 here.
            BackendConsole.NoticeContent = "3";
            Player();
            Lobby();
            // At stage 1 no maps are given and no save_time is written.
            Assert.Null(Column("item", "save_time"));
            Assert.Equal("0", Find<MainServer>().map_amount.text);

            Update("character", "stage", 2);
            Lobby();
            MainServer server = Find<MainServer>();
            // With stage 1 passed, the first entry gives the 3 maps, shows the daily popup and
            // writes save_time.
            Assert.Equal("3", server.map_amount.text);
            Assert.True(server.day_Reward.activeSelf);
            Assert.Equal(Menu(151) + "3" + Menu(152), server.day_Reward_Text.text);
            string saved = Column("item", "save_time");
            Assert.NotNull(saved);

            Lobby();
            // A second entry on the same server day gives nothing and hides the popup.
            Assert.Equal("3", Column("item", "map"));
            Assert.False(Find<MainServer>().day_Reward.activeSelf);

            // A day later the maps come again, 3 + 3 = 6, and save_time moves on.
            Host.Later(24);
            Lobby();
            Assert.Equal("6", Find<MainServer>().map_amount.text);
            Assert.NotEqual(saved, Column("item", "save_time"));
        }

        [Fact]
        public void TheMonthGemPays60GemsEachNewDayOfItsThirtyDays()
        {
            Player(2);
            // Both month times set to now mean it was bought today, so the first entry pays
            // nothing.
            Dictionary<string, string> bought = new Dictionary<string, string> { { "month_save_time", ServerNow() }, { "month_current_time", ServerNow() } };
            Update("item", "save_time", ServerNow(), "Month_Gem", bought);
            Lobby();
            Assert.Equal("0", Column("item", "gem"));

            // 24.24 hours later is a new day: 60 gems are paid and logged from 0 to 60, with
            // Previous_Gem stored as a number and After_Gem as a string.
            Host.Later(24.24);
            Lobby();
            MainServer server = Find<MainServer>();
            Assert.Equal("60", server.gem_amount.text);
            BackendConsole.Log log = BackendConsole.Logs.Last(l => l.LogType == "Month_Gem_Log");
            Assert.Equal("0", log.Values["Previous_Gem"]["N"].ToString());
            Assert.Equal("60", log.Values["After_Gem"]["S"].ToString());
            // The day's maps show first; their close button brings the gems' popup.
            Assert.True(server.day_Reward.activeSelf);
            // Month_Gem_Effect closes the maps' popup; a second later the gems' popup shows with
            // its own text.
            Host.Tap("MainServer.Month_Gem_Effect");
            Host.Wait(1);
            Assert.True(server.day_Reward_Gem.activeSelf);
            Assert.Equal(Menu(153) + "60" + Menu(152), server.day_Reward_Text.text);

            // Entering again on the same day pays nothing more.
            Lobby();
            Assert.Equal("60", Column("item", "gem"));
            // 720 hours on, past the thirty days, a new day pays nothing, so the gems stay at 60.
            Host.Later(30 * 24);
            Lobby();
            Assert.Equal("60", Column("item", "gem"));
        }
    }
}
