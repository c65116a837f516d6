/*
 * Covers language switching and its saved choice, the sound toggles and master volume, the
 * joystick and push settings, logout, coupons and Google linking. Each is checked through scene
 * labels, PlayerPrefs, backend columns and BackendConsole's tokens and logs. OpenSettings opens
 * the panel by name. Toggle calls a handler and then swaps which of a button pair is active.
 * UseCoupon shows the coupon canvas, types a code and submits it. Settings saved in one lobby are
 * checked again after Lobby() reloads it.
 */
using System;
using System.Linq;
using BackEnd;
using Play;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The language, the settings panel, coupons and linking a guest to Google.</summary>
    public class LobbySettingsTests : LobbyTest
    {
        // The settings button opens the panel.
        static Setting OpenSettings()
        {
            // The panel is opened by name and given 0.1 s before Setting is looked up.
            Host.Run("open settingPanel");
            Host.Wait(0.1f);
            return Find<Setting>();
        }

        // A toggle's click: the method, and the scene's button swaps itself for its other state.
        static void Toggle(string method, string shown, string other)
        {
            // After the handler runs, the shown button is closed and the other opened. This leaves
            // the pair in the state the reloaded panel is later checked against, for example
            // button_Music_Off active and button_Music_On inactive.
            Host.Tap(method);
            Host.Run("close " + shown);
            Host.Run("open " + other);
        }

        static void UseCoupon(string code)
        {
            // The canvas is activated directly so the coupon field can take the code. A paying use
            // leaves it closed; after a refused use it is still open.
            Find<Setting>().coupon_canvas.SetActive(true);
            Host.Type("Setting.coupon_Text", code);
            Host.Tap("Setting.UesCoupon");
        }

        [Fact]
        public void ChangingTheLanguageRelabelsTheLobbyAndHoldsOnTheNextStart()
        {
            Player();
            Lobby();
            Translation tr = Find<Translation>();
            Assert.Equal(Menu(122), tr.shop.text);
            // The default 100-gem price label is "₩ 1,000", the same string restored later by
            // Change_Ko and Save_ko.
            Assert.Equal("₩ 1,000", tr.gem_100.text);

            // Change_En relabels at once. Labels held by Achivement, MainServer_Potion and
            // MainServer_Stage follow as well, not only Translation's own.
            Host.Tap("Translation.Change_En");
            Host.Tap("Translation.Save_en");
            Assert.Equal(new[] { Menu(122), Menu(36), Menu(52), Menu(144), "USD 0.99" }, new[] { tr.shop.text, tr.game_Start.text, tr.google_Connection.text, tr.quest_1.text, tr.gem_100.text });
            Assert.Equal(Menu(138), Find<Achivement>().quest_1_State.text);
            Assert.Equal(Menu(117), Find<MainServer_Potion>().blue_potion_explain_text.text);
            // The floor label is "1 ~ 4" followed by Menu(87).
            Assert.Equal("1 ~ 4" + Menu(87), Find<MainServer_Stage>().stage1_floor.text);

            // After the reload, GameManager.nation is "en" and the English price remains, so the
            // choice saved by Save_en is read when the lobby starts.
            Lobby();
            tr = Find<Translation>();
            Assert.Equal("en", GameManager.gameManager.nation);
            Assert.Equal(new[] { Menu(122), "USD 0.99" }, new[] { tr.shop.text, tr.gem_100.text });
            // Change_Jp and Change_zh_TW are not saved. They only switch labels: "¥ 100" for Jp,
            // and "USD 0.99" again for zh_TW.
            Host.Tap("Translation.Change_Jp");
            Assert.Equal(new[] { Menu(122), "¥ 100" }, new[] { tr.shop.text, tr.gem_100.text });
            Host.Tap("Translation.Change_zh_TW");
            Assert.Equal(new[] { Menu(122), "USD 0.99" }, new[] { tr.shop.text, tr.gem_100.text });
            // Under zh_TW the shop label is bold while the Google label stays normal.
            Assert.Equal(new[] { FontStyle.Bold, FontStyle.Normal }, new[] { tr.shop.fontStyle, tr.google_Connection.fontStyle });
            Host.Tap("Translation.Change_Ko");
            Host.Tap("Translation.Save_ko");
            // Save_ko writes "ko" under the PlayerPrefs key nation and restores the won price.
            Assert.Equal(new[] { "ko", Menu(122), "₩ 1,000" }, new[] { PlayerPrefs.GetString("nation", null), tr.shop.text, tr.gem_100.text });
        }

        [Fact]
        public void MusicEffectsAndVolumeAreSavedAndAppliedAtOnce()
        {
            Player();
            Lobby();
            MainSound sound = Find<MainSound>();
            // Background music is playing when the lobby opens.
            Assert.True(sound.backGoundMusic.isPlaying);
            Setting setting = OpenSettings();
            Toggle("Setting.MusicOff", "button_Music_On", "button_Music_Off");
            // MusicSound is tapped after the toggle, and the music must be stopped afterwards.
            Host.Tap("MainSound.MusicSound");
            Assert.False(sound.backGoundMusic.isPlaying);
            Toggle("Setting.SfxOff", "button_Sfx_On", "button_Sfx_Off");
            Host.Tap("MainSound.ButtonSound");
            Assert.False(sound.buttonSound.isPlaying);
            // The slider takes 0.4, and MaterSound applies it to AudioListener.volume at once,
            // before anything is saved.
            Host.Type("Setting.materVolumeSlider", "0.4");
            Host.Tap("Setting.MaterSound");
            Assert.Equal(0.4f, AudioListener.volume);
            // Saving closes the panel. The reload then checks that the music stays stopped, the
            // volume stays 0.4 and both Off buttons are shown.
            Host.Tap("Setting.SaveMusicAndSfxSetting2");
            Assert.False(setting.gameObject.activeSelf);

            Lobby();
            Assert.False(Find<MainSound>().backGoundMusic.isPlaying);
            Assert.Equal(0.4f, AudioListener.volume);
            setting = OpenSettings();
            Assert.True(setting.button_Music_Off.activeSelf && !setting.button_Music_On.activeSelf);
            Assert.True(setting.button_Sfx_Off.activeSelf && !setting.button_Sfx_On.activeSelf);
            Assert.Equal(0.4f, setting.materVolumeSlider.value);
        }

        [Fact]
        public void TheJoystickSidePushAndLogOut()
        {
            Player();
            Lobby();
            Host.Tap("Setting.JoyStick_left");
            // JoyStick_left stores -1 under the PlayerPrefs key JoyStick.
            Assert.Equal(-1, PlayerPrefs.GetInt("JoyStick"));
            // PushOn registers exactly one device token and PushOff removes it, storing -1 under
            // Push.
            Host.Tap("Setting.PushOn");
            Assert.Single(BackendConsole.DeviceTokens);
            Host.Tap("Setting.PushOff");
            Assert.Empty(BackendConsole.DeviceTokens);
            Assert.Equal(-1, PlayerPrefs.GetInt("Push"));

            // Logout leads to Intro. After 5 s the first touch shows the login panel.
            Host.Tap("Setting.Logout");
            Assert.Equal("Intro", Engine.ActiveScene);
            Host.Wait(5);
            Host.Tap("Intro.FirstTouch");
            Assert.True(Find<Intro>().login.activeSelf);
        }

        [Fact]
        public void ACouponOfTheServersPaysItsGems()
        {
            // The coupon is registered with an id and an expiry 30 days ahead. The payout follows
            // the id, not the code: the same code with another id pays 200 in the next test.
            BackendConsole.SetCoupon("SPRING", "62ad79d0-25c2-11e9-b31b-d10f3b15a431", DateTime.UtcNow.AddDays(30));
            Player();
            Lobby();
            UseCoupon("SPRING");
            MainServer server = Find<MainServer>();
            Assert.False(Find<Setting>().coupon_canvas.activeSelf);
            // A new player's 0 gems become 300, both in the label and in the item row.
            Assert.Equal("300", server.gem_amount.text);
            Assert.Equal("300", Column("item", "gem"));
            // The message is Menu(56) in purple bold, then " 300", then Menu(163).
            Assert.Equal("<color=#AF17C3><b>" + Menu(56) + "</b></color> 300" + Menu(163), server.waringText.text);
            // Exactly one Coupon_Log entry, holding the gem count before (0) and after (300) as
            // strings under S.
            BackendConsole.Log log = BackendConsole.Logs.Single(l => l.LogType == "Coupon_Log");
            Assert.Equal(new[] { "0", "300" }, new[] { log.Values["Previous_Gem"]["S"].ToString(), log.Values["After_gem"]["S"].ToString() });
        }

        [Fact]
        public void ASecondUseAnUnknownOrAnExpiredCouponPaysNothing()
        {
            // SPRING expires 30 days ahead, WINTER expired a day ago.
            BackendConsole.SetCoupon("SPRING", "9df256a0-25f9-11e9-ac72-c73d621f067e", DateTime.UtcNow.AddDays(30));
            BackendConsole.SetCoupon("WINTER", "750e3a50-2c85-11e9-8003-b1bfafbb17a9", DateTime.UtcNow.AddDays(-1));
            Player();
            Lobby();
            UseCoupon("SPRING");
            MainServer server = Find<MainServer>();
            // A repeat of the same code, an unknown code and an expired code each get their own
            // message text.
            UseCoupon("SPRING");
            Assert.Equal("<b><size=55>두 번 이상 사용은 불가능합니다.</size></b>", server.waringText.text);
            UseCoupon("NOSUCH");
            Assert.Equal("<b><size=55>이미 사용한 쿠폰이거나 잘못된 쿠폰입니다.</size></b>", server.waringText.text);
            UseCoupon("WINTER");
            Assert.Equal("<b><size=55>기간 만료된 쿠폰입니다.</size></b>", server.waringText.text);
            // Only the first SPRING use paid, 200 gems; the three refusals changed nothing.
            Assert.Equal("200", Column("item", "gem"));
            // The canvas is still open after the last, refused use.
            Assert.True(Find<Setting>().coupon_canvas.activeSelf);
        }

        [Fact]
        public void AGuestLinksAGoogleAccountLinkedToNoOne()
        {
            Player();
            Lobby();
            Setting setting = OpenSettings();
            // Linking a guest writes 1 into SignUp_Type, shows Menu(166) and relabels the button
            // Menu(165).
            Host.Tap("Setting.GoogleLogin");
            Assert.Equal("1", Column("character", "SignUp_Type"));
            Assert.Equal(Menu(166), Find<MainServer>().waringText.text);
            Assert.Equal(Menu(165), setting.google_Text.text);

            // The Menu(165) label survives a reload, and a second link attempt is answered with
            // Menu(164).
            Lobby();
            OpenSettings();
            Assert.Equal(Menu(165), Find<Setting>().google_Text.text);
            Host.Tap("Setting.GoogleLogin");
            Assert.Equal(Menu(164), Find<MainServer>().waringText.text);

            // The Google sign-in now reaches this account.
            Host.Tap("Setting.Logout");
            Host.Wait(5);
            // Signing in with Google from Intro goes straight to Main, and the character select
            // shows Tester1, the guest's nickname.
            Host.Tap("Intro.GoogleLogin");
            Assert.Equal("Main", Engine.ActiveScene);
            Host.Wait(1);
            Assert.Equal("Tester1", Find<Main_Server_Chr_Select>().nickname.text);
        }

        [Fact]
        public void AGoogleAccountLinkedToAnotherIsRefused()
        {
            // Host.Start and a Google sign-in on Intro create a first account named Other before
            // Player() creates the guest, so that Google account is already taken.
            Host.Start();
            Host.Wait(5);
            Host.Tap("Intro.GoogleLogin");
            Host.Type("Intro.nickNameText", "Other");
            Host.Tap("Intro.Nick");
            Host.Tap("Intro.NickNameSet");
            Player();
            Lobby();
            OpenSettings();
            Host.Tap("Setting.GoogleLogin");
            Assert.Equal("<b><size=55>이 구글 아이디는 다른 계정에 연동이 되어있습니다.</size></b>", Find<MainServer>().waringText.text);
            // The refusal leaves SignUp_Type at 0.
            Assert.Equal("0", Column("character", "SignUp_Type"));
        }
    }
}
