/*
 * Checks shop purchases and hero management against the item and character rows and the Purchase_
 * logs kept by BackendConsole. Shop creates a new player with given item columns and returns
 * MainServer. Buy taps an item, the confirm button and Purchase in that order, and BuyCard first
 * opens a card in Main_Server_Chr_Select. The map columns item.character and
 * character.character_Level are read through Key and Heroes and written whole through SetKeys.
 * Heroes packs each of 16 heroes into level × 100 + cards, so comparing before and after shows
 * which hero changed.
 */
using System.Collections.Generic;
using System.Linq;
using BackEnd;
using LitJson;
using Play;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The shop (maps, coins, potions, heroes, packs, boxes, the nickname, the counters' reset) and the heroes.</summary>
    public class LobbyShopTests : LobbyTest
    {
        // A new player with these item columns (name, value...), in the lobby.
        static MainServer Shop(params object[] item)
        {
            // The columns are written between Player() and Lobby(), so the lobby opens with them.
            Player();
            Update("item", item);
            Lobby();
            return Find<MainServer>();
        }

        // A shop button, then the confirm popup's Purchase button.
        static void Buy(string selector)
        {
            Host.Tap(selector);
            Host.Tap("MainServer.Confirm_Purchase_Intention");
            Host.Tap("MainServer.YesPurchase");
        }

        // A hero's or pack's card in the shop, then its price and Purchase.
        static void BuyCard(string card, string price)
        {
            Host.Tap("Main_Server_Chr_Select." + card);
            Buy("MainServer." + price);
        }

        static string Key(string table, string column, string key)
        {
            // Takes the column's first element, then the key, then its number under N, returned as
            // a string.
            return Row(table)[column][0][key]["N"].ToString();
        }

        // Sets keys of a map column (item.character, character.character_Level...), writing the whole map as the game does.
        static void SetKeys(string table, string column, params object[] pairs)
        {
            JsonData map = Row(table)[column][0];
            // All current keys are copied as ints so that writing the map back keeps the rest;
            // each pair then overrides or adds one key. Pairs alternate name and int, for example
            // ("Merry_Level", 2).
            Dictionary<string, int> values = map.Keys.ToDictionary(k => k, k => int.Parse(map[k]["N"].ToString()));
            for (int i = 0; i < pairs.Length; i += 2) values[(string)pairs[i]] = (int)pairs[i + 1];
            Update(table, column, values);
        }

        // Each hero's level and cards (level x 100 + cards), in card order.
        static int[] Heroes()
        {
            JsonData levels = Row("character")["character_Level"][0], cards = Row("item")["character"][0];
            // Reads the first 16 entries of both maps by index. Level 1 with one card gives 101;
            // level 3 with no card gives 300.
            return Enumerable.Range(0, 16).Select(i => int.Parse(levels[i]["N"].ToString()) * 100 + int.Parse(cards[i]["N"].ToString())).ToArray();
        }

        static List<JsonData> Purchases()
        {
            // Keeps only logs whose type starts with Purchase_, in logged order, and returns their
            // value objects.
            return BackendConsole.Logs.Where(l => l.LogType.StartsWith("Purchase_")).Select(l => l.Values).ToList();
        }

        [Fact]
        public void MapsCoinsAndPotionsCostTheirPriceAndAreLogged()
        {
            MainServer server = Shop("gem", 100);
            // With only the 100 gems, the map is refused with Menu(128) and nothing is logged.
            Buy("MainServer.Shop_Map_1");
            Assert.Equal(Menu(128), server.waringText.text);
            // The coins bought with the gems pay for the map and the potion. Together these cost
            // 500 of the 3000 coins, leaving 2,500.
            Buy("MainServer.Shop_Coin_3000");
            Buy("MainServer.Shop_Map_1");
            Buy("MainServer.Shop_Blue_Potion");
            Assert.Equal(Menu(126), server.waringText.text);
            // A second coin purchase, now with 0 gems, gets Menu(129), not the map's refusal text.
            Buy("MainServer.Shop_Coin_3000");
            Assert.Equal(Menu(129), server.waringText.text);

            // Coin labels use a thousands separator (2,500) while the row holds 2500; the potion
            // label is prefixed with "x ".
            Assert.Equal(new[] { "2,500", "0", "1", "x 1" }, new[] { server.coin_amount.text, server.gem_amount.text, server.map_amount.text, Find<MainServer_Potion>().blue_potion_text.text });
            Assert.Equal(new[] { "2500", "0", "1", "1" }, new[] { Column("item", "coin"), Column("item", "gem"), Column("item", "map"), Key("item", "potion", "blue_potion") });
            // Only the three successful purchases are logged. The map's log, index 1, records 3000
            // coins before payment.
            Assert.Equal(new[] { "coin", "map", "blue_potion" }, Purchases().Select(l => l["What_Purchase"]["S"].ToString()));
            Assert.Equal("3000", Purchases()[1]["Previous_Coin"]["N"].ToString());
        }

        [Fact]
        public void ANewHeroArrivesAtLevelOneWithTenHpAndAnOwnedOneGetsACard()
        {
            MainServer server = Shop("coin", 3000, "gem", 720);
            // Grand takes all 3000 coins and arrives at level 1, raising HP from 100 to 110.
            BuyCard("Shop_Grand", "Shop_Chr_Coin");
            Assert.Equal(new[] { "1", "110", "0" }, new[] { Key("character", "character_Level", "Grand_Level"), Column("item", "hp"), Column("item", "coin") });

            // The skeletons' pack: Grand is owned, the four others are new.
            BuyCard("Shop_Set2", "Shop_Chr_Gem");
            // Heroes 5 to 9: four arrive at level 1 with no card (100), and Grand, at index 8,
            // gains one card (101).
            Assert.Equal(new[] { 100, 100, 100, 101, 100 }, Heroes().Skip(5).Take(5));
            // The four new heroes add 40 HP (110 → 150) and the owned one adds none. The pack
            // takes all 720 gems.
            Assert.Equal(new[] { "150", "0" }, new[] { Column("item", "hp"), Column("item", "gem") });
            Assert.Equal(new[] { "150", "0" }, new[] { server.hp_amount.text, server.gem_amount.text });
            Assert.Equal(new[] { "Lv 1", "1 / 1" }, new[] { Find<MainServer_Chr>().skeleton_Lv_Text.text, Find<MainServer_Chr>().grand_Count_Text.text });
            Assert.False(Find<Main_Server_Chr_Select>().chr_Purchase_Canvas.activeSelf);
        }

        [Fact]
        public void ARandomBoxIsPaidAndDrawsOneHeroOfItsList()
        {
            // The coins and gems exactly match the two box prices, since both are 0 after the
            // loop.
            Shop("coin", 5400, "gem", 270);
            Main_Server_Chr_Select select = Find<Main_Server_Chr_Select>();
            // Each tuple holds a box card, its price button and how many heroes it can draw: the
            // first 13 for the coin box, all 16 for the gem box.
            foreach (var (box, price, heroes) in new[] { ("Shop_Random_normal", "Shop_Chr_Coin", 13), ("Shop_Random", "Shop_Chr_Gem", 16) })
            {
                int[] before = Heroes();
                BuyCard(box, price);
                Host.Wait(3);
                int[] after = Heroes();
                // Exactly one packed value must change, whether the drawn hero is new or gains a
                // card. Single fails if none or two change.
                int drawn = Enumerable.Range(0, 16).Single(i => after[i] != before[i]);
                Assert.InRange(drawn, 0, heroes - 1);
                // The text opens with a newline, then the drawn hero's Menu(17 + index); index 3
                // gives Menu(20).
                Assert.StartsWith("\n" + Menu(17 + drawn) + "<color=#ffffff><b>이</b>", select.descriptionText.text);
                // The newest purchase log carries Random set to true.
                Assert.True((bool)Purchases().Last()["Random"]["BOOL"]);
                Assert.False(Find<MainServer>().white_fade.gameObject.activeSelf);
                Host.Tap("Main_Server_Chr_Select.Set_Panrent2");
            }
            Assert.Equal(new[] { "0", "0" }, new[] { Column("item", "coin"), Column("item", "gem") });
        }

        [Fact]
        public void AfterARefusedOrCancelledBoxTheNextPurchaseIsAnOrdinaryOne()
        {
            MainServer server = Shop("coin", 500);
            // 500 coins are not enough for the coin box, so it is refused with Menu(128).
            BuyCard("Shop_Random_normal", "Shop_Chr_Coin");
            Assert.Equal(Menu(128), server.waringText.text);
            Host.Tap("Main_Server_Chr_Select.Set_Panrent2"); // the box's popup closes
            // The next purchase, a map, succeeds with the ordinary Menu(126) text.
            Buy("MainServer.Shop_Map_1");
            Assert.Equal(Menu(126), server.waringText.text);

            // The hidden box, its price, then the confirm popup's cancel and the box's popup closes.
            Host.Tap("Main_Server_Chr_Select.Shop_Random");
            Host.Tap("MainServer.Shop_Chr_Gem");
            Host.Tap("Main_Server_Chr_Select.Set_Panrent2");
            // Waits 3 s, as the random-box test does after a draw, before checking that no draw
            // text appears.
            Buy("MainServer.Shop_Blue_Potion");
            Host.Wait(3);
            Assert.Equal(Menu(126), server.waringText.text);
            // The map and the potion spend exactly the 500 coins, the same total as in the first
            // shop test.
            Assert.Equal(new[] { "1", "1", "0" }, new[] { Column("item", "map"), Key("item", "potion", "blue_potion"), Column("item", "coin") });
            // None of the logs carries a Random key.
            Assert.All(Purchases(), l => Assert.False(l.ContainsKey("Random")));
            Assert.False(Find<Main_Server_Chr_Select>().descriptionText.gameObject.activeSelf); // no draw shown
        }

        [Fact]
        public void AnOwnedHeroIsChosenAndOneNotOwnedOpensItsShopPage()
        {
            Player();
            // Merry is written at level 2 with one card before the lobby opens.
            SetKeys("character", "character_Level", "Merry_Level", 2);
            SetKeys("item", "character", "Merry", 1);
            Lobby();
            Main_Server_Chr_Select select = Find<Main_Server_Chr_Select>();
            // The next model is shown with Menu(102). Chr_Change then opens the shop page instead
            // of the owned list.
            Host.Tap("Main_Server_Chr_Select.Next_Arrow");
            Assert.True(select.king_women_knigh.activeSelf);
            Assert.Equal(Menu(102), select.chr_Change_Or_Purchase_Text.text);
            Host.Tap("Main_Server_Chr_Select.Chr_Change");
            Assert.True(select.canvas_Chr_Shop.activeSelf && !select.canvas_Chr_My.activeSelf);

            Host.Tap("Main_Server_Chr_Select.Merry");
            // "1 / 2" is cards held over cards needed, which equals the level. The button now
            // reads Menu(73).
            Assert.Equal(new[] { "2" + Menu(74), "1 / 2", Menu(73) }, new[] { select.level_Text.text, select.chr_Count_Text.text, select.chr_Change_Or_Purchase_Text.text });
            Host.Tap("Main_Server_Chr_Select.Chr_Change");
            // Choosing Merry writes 10 into current_character; choosing King_knight later writes
            // 2.
            Assert.Equal("10", Column("Public_Info", "current_character"));
            Assert.Equal(Menu(177), Find<MainServer>().waringText.text);
            Host.Tap("Main_Server_Chr_Select.Previous_Arrow");
            Host.Tap("Main_Server_Chr_Select.King_knight");
            Host.Tap("Main_Server_Chr_Select.Chr_Change");
            Assert.Equal("2", Column("Public_Info", "current_character"));
        }

        [Fact]
        public void LevelingUpSpendsCardsEqualToTheLevelForTenHpAlsoAfterAPack()
        {
            Player();
            // 880 gems pay for the knights' pack bought below.
            Update("item", "gem", 880);
            SetKeys("item", "character", "King's_knight", 2);
            Lobby();
            Main_Server_Chr_Select select = Find<Main_Server_Chr_Select>();
            // Level 1 → 2 spends one card, equal to the level, and adds 10 HP: cards 2 → 1, HP 100
            // → 110.
            Host.Tap("Main_Server_Chr_Select.Level_Up");
            Assert.Equal(new[] { "2", "1", "110" }, new[] { Key("character", "character_Level", "King's_knight_Level"), Key("item", "character", "King's_knight"), Column("item", "hp") });
            Assert.Equal("2" + Menu(74), select.level_Text.text);

            // The knights' pack: four new heroes (40 HP) and a King's knight card.
            BuyCard("Shop_Set1", "Shop_Chr_Gem");
            // The pack's four new heroes add 40 HP, 110 → 150, and its card brings King's knight
            // back to 2.
            Assert.Equal("150", Column("item", "hp"));
            Host.Tap("Main_Server_Chr_Select.King_knight");
            // Level 2 → 3 spends two cards, leaving 0, and HP rises to 160.
            Host.Tap("Main_Server_Chr_Select.Level_Up");
            Assert.Equal(new[] { "3", "0", "160" }, new[] { Key("character", "character_Level", "King's_knight_Level"), Key("item", "character", "King's_knight"), Column("item", "hp") });
            // With 0 cards the tap changes nothing: the level stays 3 and the HP label 160.
            Host.Tap("Main_Server_Chr_Select.Level_Up");
            Assert.Equal(new[] { "3", "160" }, new[] { Key("character", "character_Level", "King's_knight_Level"), Find<MainServer>().hp_amount.text });
        }

        [Fact]
        public void ANicknameCosts500GemsAndATakenOrMalformedOneIsRefused()
        {
            Player();
            Update("item", "gem", 500);
            Lobby();
            MainServer server = Find<MainServer>();
            // The confirm popup shows Menu(103). YesPurchase opens the nickname popup while the
            // gems are still 500.
            Host.Tap("MainServer.Shop_NickName_Change_off");
            Assert.Equal(Menu(103), server.CheckPurchasePopUp_Text.text);
            Host.Tap("MainServer.YesPurchase");
            Assert.True(server.nickNameSetPopUp.activeSelf);
            // A malformed name gets Menu(109) and a taken one Menu(112); neither charges the gems.
            foreach (var (name, row) in new[] { ("bad name!", 109), ("Ariel", 112) }) // Ariel: a player of the server's
            {
                Host.Type("MainServer.nickNameText", name);
                Host.Tap("MainServer.NickNameSet");
                Assert.Equal(Menu(row), server.waringText.text);
            }
            Assert.Equal("500", Column("item", "gem"));

            Host.Type("MainServer.nickNameText", "Hero2");
            Host.Tap("MainServer.NickNameSet");
            // The accepted name is read back from the backend's user info, not only from the
            // label.
            Assert.Equal("Hero2", Backend.BMember.GetUserInfo().GetReturnValuetoJSON()["row"]["nickname"].ToString());
            Assert.Equal(new[] { "0", "0", "Hero2" }, new[] { Column("item", "gem"), server.gem_amount.text, Find<Main_Server_Chr_Select>().nickname.text });
            // Exactly one purchase log, nickname_change.
            Assert.Equal("nickname_change", Purchases().Single()["What_Purchase"]["S"].ToString());
        }

        [Fact]
        public void ResettingTheStageCountersCosts400Gems()
        {
            Player(3);
            Update("item", "gem", 400);
            // Two of the counters are set nonzero before the reset.
            SetKeys("character", "challenge_success_count", "stage_1_challenge_Count", 5, "stage_2_success_Count", 2);
            Lobby();
            Host.Tap("MainServer.Shop_Initialization_Probability");
            Assert.Equal(Menu(127), Find<MainServer>().CheckPurchasePopUp_Text.text);
            Host.Tap("MainServer.YesPurchase");
            JsonData counts = Row("character")["challenge_success_count"][0];
            // Every key in the counters map is 0 afterwards, not only the two that were set.
            Assert.All(counts.Keys, k => Assert.Equal("0", counts[k]["N"].ToString()));
            // The success message is Menu(126), the same one the shop purchases use.
            Assert.Equal(new[] { "0", "0", Menu(126) }, new[] { Column("item", "gem"), Find<MainServer>().gem_amount.text, Find<MainServer>().waringText.text });
            Host.Run("open rankPanel");
            RankController rank = Find<RankController>();
            Assert.Equal(new[] { "-", "0", "0" }, new[] { rank.rank_TEXT.text, rank.challenge_Count.text, rank.success_Count.text }); // the stage-1 board
            Assert.Equal("initialization_probability", Purchases().Single()["What_Purchase"]["S"].ToString());
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void AQuestHeroArrivesAtNoCost()
        {
            Player();
            Lobby();
            // Each quest hero arrives at level 1 with a message containing its Menu row. HP rises
            // 10 per hero, 100 → 130, and coins stay 0.
            foreach (var (hero, row) in new[] { ("Grand", 25), ("Duver", 28), ("Durabel", 29) })
            {
                Host.Tap("MainServer.Quest_Chr_" + hero + "_Coin");
                Assert.Contains(Menu(row), Find<MainServer>().waringText.text);
                Assert.Equal("1", Key("character", "character_Level", hero + "_Level"));
            }
            Assert.Equal(new[] { "130", "0" }, new[] { Column("item", "hp"), Column("item", "coin") });
        }
    }
}
