/*
 * Drives the lobby's four reward ads and its real-money shop by tapping through Host. It checks
 * the effects in three places: the lobby's labels, the player's server rows read with Column and
 * Row, and what the stubs record, namely console logs, scheduled notifications and the count of
 * ads shown. Every test starts from Stage3PlayerInLobby. Purchases go through Pay, which arms
 * TestStore's paid flag before tapping a buy button; a tap with no flag armed fails. Cooldowns are
 * passed with Host.Later for the server clock and Host.Wait for scene time.
 */
using System;
using System.Globalization;
using System.Linq;
using Assets.SimpleAndroidNotifications;
using BackEnd;
using GoogleMobileAds.Api;
using Play;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

namespace Game.Tests
{
    /// <summary>The lobby's reward ads, buying with real money, and what the purchases change.</summary>
    public class AdsAndPurchaseTests : LobbyTest
    {
        /// <summary>
        /// Reads the four countdown labels in the fixed order map, coin, gem, potion, which every
        /// compared array follows; a label reading AD means that ad can be watched again.
        /// </summary>
        static string[] Timers()
        {
            Main_Ad ad = Find<Main_Ad>();
            return new[] { ad.map_timer_text.text, ad.coin_timer_text.text, ad.gem_timer_text.text, ad.potion_timer_text.text };
        }

        static string[] Logged(string type, string key)
        {
            // Picks the server logs of the given type that carry the key, in log order, and
            // returns the first member of each value as text, so it reads the value whatever type
            // tag it was stored under.
            return BackendConsole.Logs.Where(l => l.LogType == type && l.Values.ContainsKey(key)).Select(l => l.Values[key][0].ToString()).ToArray();
        }

        /// <summary>A player who reached stage 3, with no map, coin or gem, in the lobby after the day's maps.</summary>
        static MainServer Stage3PlayerInLobby()
        {
            Player(3);
            // A save_time of the server's now marks today's maps as given, so entering the lobby
            // adds none and the map count moves only with ads.
            Update("item", "save_time", ServerNow());
            Lobby();
            return Find<MainServer>();
        }

        static void Pay(string product)
        {
            // TestStore.TakeNextPaid returns the flag and clears it, so arming it just before the
            // tap makes only that purchase count as paid.
            TestStore.MarkNextPurchasePaid();
            Host.Tap("AD_Controller.Buy_InApp_" + product);
        }

        [Fact]
        public void EachAdPaysItsRewardThenWaitsItsHoursOfServerTime()
        {
            Stage3PlayerInLobby();
            Assert.Equal(new[] { "AD", "AD", "AD", "AD" }, Timers());
            // The potion ad's handler name is in lower case, so the tap name is built with it as
            // it stands.
            foreach (string ad in new[] { "Map", "Coin", "Gem", "potion" }) Host.Tap("Main_Ad.Ad_" + ad + "_Click");
            Assert.Equal(4, RewardBasedVideoAd.Shown);
            Assert.Equal("10", Find<MainServer>().map_amount.text);
            Assert.InRange(int.Parse(Column("item", "coin")), 500, 2000);
            Assert.InRange(int.Parse(Column("item", "gem")), 20, 35);
            // Exactly one potion is granted, of whichever of the five colours, so the five counts
            // are summed.
            Assert.Equal(1, new[] { "blue", "orange", "red", "purple", "rainbow" }.Sum(p => int.Parse(Row("item")["potion"][0][p + "_potion"]["N"].ToString())));
            Assert.InRange(DateTime.Parse(ServerNow()) - DateTime.Parse(Column("Ad", "ad_gem")), TimeSpan.Zero, TimeSpan.FromMinutes(1));
            // The cooldowns run 2, 2, 3 and 1 hours from the watch, and the notifications checked
            // next are scheduled for the same hours.
            Assert.Equal(new[] { "01 : 59", "01 : 59", "02 : 59", "00 : 59" }, Timers());
            Assert.Equal(new[] { 2.0, 2, 3, 1 }, NotificationManager.Scheduled.Select(n => n.Item1.TotalHours));
            Assert.Equal(new[] { "map", "coin", "gem", "potion" }, Logged("Ad_Log", "What_Ad"));
            // While the map's cooldown runs, its button shows no ad, so the count stays 4.
            Host.Tap("Main_Ad.Ad_Map_Click");
            Assert.Equal(4, RewardBasedVideoAd.Shown);

            // Back 1 h 59 min 30 s later: the potion's ad is back, the map's in its last minute.
            Host.Later(119.5 / 60);
            Lobby();
            // The gem's 3 hours leave about an hour to go, while the potion's single hour has
            // passed.
            Assert.Equal(new[] { "00 : 01", "00 : 01", "01 : 00", "AD" }, Timers());
            Host.Wait(31);
            // After 31 s of scene time the map and coin countdowns reach zero and their buttons
            // read AD.
            Assert.Equal(new[] { "AD", "AD", "00 : 59", "AD" }, Timers());
            // Moves the server clock by the same 31 seconds, so the server's time is also past the
            // map's two hours when its ad is asked for.
            Host.Later(31 / 3600.0);
            RewardBasedVideoAd.NoFill = true;
            // This ad still shows despite NoFill and pays another 10 maps on top of the first 10.
            Host.Tap("Main_Ad.Ad_Map_Click");
            Assert.Equal("20", Column("item", "map"));
            Host.Tap("Main_Ad.Ad_Coin_Click"); // no ad could load after that one
            Assert.Equal(5, RewardBasedVideoAd.Shown);
            // The coin ask finds no loaded ad: the show count stays 5 and the no-ad message is the
            // last line logged.
            Assert.Equal("광고가 없습니다.", Engine.Log.Last());
            // Each ask with no ad loaded asks for a load, so once ads fill again a later ask shows one.
            RewardBasedVideoAd.NoFill = false;
            Host.Tap("Main_Ad.Ad_Coin_Click");
            Host.Tap("Main_Ad.Ad_Coin_Click");
            Assert.Equal(6, RewardBasedVideoAd.Shown);
        }

        [Fact]
        public void ANewPlayersAdsAreReadyWhateverThePhonesCalendar()
        {
            CultureInfo phone = CultureInfo.CurrentCulture;
            try
            {
                // fa-IR uses the Persian calendar by default, which changes how DateTime text is
                // written and parsed under the current culture; the four timers must still read
                // AD.
                CultureInfo.CurrentCulture = new CultureInfo("fa-IR");
                Stage3PlayerInLobby();
                Assert.Equal(new[] { "AD", "AD", "AD", "AD" }, Timers());
            }
            finally
            {
                // CurrentCulture belongs to the thread and tests run one at a time, so restoring
                // it in finally keeps the next test on the original culture.
                CultureInfo.CurrentCulture = phone;
            }
        }

        [Fact]
        public void RealMoneyGrantsOnlyAPaidPurchase()
        {
            MainServer server = Stage3PlayerInLobby();
            // Both buy buttons, on two components, are tapped with no purchase armed: neither
            // grants anything and the last line logged is a purchase failure.
            Host.Tap("AD_Controller.Buy_InApp_Gem_5500");
            Host.Tap("InAppPurchaser.Buy_InApp_Unlimited_Map");
            Assert.Equal("0", Column("item", "gem"));
            Assert.Null(Column("item", "Unlimited_Map"));
            Assert.StartsWith("OnPurchaseFailed", Engine.Log.Last());

            // Gem_312 grants 312 gems and each of the other three adds 200, giving the After_Gem
            // trail 312, 512, 712, 1012 and a label of 1,012 with its thousands separator.
            foreach (string product in new[] { "Gem_312", "Month_Gem", "Remove_Ad", "Unlimited_Map" }) Pay(product);
            Assert.Equal("1,012", server.gem_amount.text);
            Assert.Equal(new[] { "1", "1" }, new[] { Column("item", "Remove_Ad"), Column("item", "Unlimited_Map") });
            Assert.True(Row("item").ContainsKey("Month_Gem"));
            // Once bought, the month gem, ad removal and unlimited map leave the shop.
            Assert.False(server.shop_Month_Gem.activeSelf || server.shop_Remove_Ad.activeSelf || server.shop_Unlimited_Map.activeSelf);
            Assert.Equal(new[] { "312", "512", "712", "1012" }, Logged("InAPP_Gem_Log", "After_Gem"));
            // Each of the three one-off purchases logs its own key with the value True, and no
            // purchase log carries a hack key.
            Assert.Equal(new[] { "True", "True", "True" }, new[] { "Month_Gem", "Remove_Ad", "Unlimited_Map" }.SelectMany(k => Logged("InAPP_Gem_Log", k)));
            Assert.Empty(Logged("InAPP_Gem_Log", "hack"));
            // Restoring purchases is refused on this platform, and that message is logged last.
            Host.Tap("InAppPurchaser.RestorePurchase");
            Assert.StartsWith("RestorePurchases FAIL. Not supported on this platform.", Engine.Log.Last());
        }

        [Fact]
        public void BoughtMapsAndAdRemovalTakeEffect()
        {
            Stage3PlayerInLobby();
            // Both purchases are made before the stage starts, so the stage sees the unlimited map
            // and the ad removal.
            Pay("Remove_Ad");
            Pay("Unlimited_Map");
            Host.Tap("LevelMove.SetStage3"); // with no map left
            Host.Wait(3);
            Assert.Equal("Stage3", Engine.ActiveScene);
            // The stage was entered with no map and the count is still 0, so the unlimited map
            // lets a stage start without spending one.
            Assert.Equal("0", Column("item", "map"));
            Host.Wait(1);
            // With ads removed, the save button grants the save with no video: the show count
            // stays 0 and UI.saveCheck is true.
            Host.Tap("AD_Controller.Ad_Save");
            Assert.Equal(0, RewardBasedVideoAd.Shown);
            Assert.True((bool)Find<UI>().saveCheck);

            Lobby();
            MainServer server = Find<MainServer>();
            Assert.False(server.shop_Remove_Ad.activeSelf || server.shop_Unlimited_Map.activeSelf);
            // The month gem, not bought here, stays on sale.
            Assert.True(server.shop_Month_Gem.activeSelf);
        }
    }
}
