/*
 * Starts the Intro scene through Host and checks its boot: the fade-in and animations after a few
 * seconds, labels in the stored language, the update prompt driven by the console's temporary
 * notice, and the warning shown when the backend can't start. GameTest's constructor resets Host,
 * so settings such as PlayerPrefs, the notice or the network switch are made before Host.Start and
 * apply to that boot.
 */
using BackEnd;
using Play;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class IntroBootTests : GameTest
    {
        [Fact]
        public void BootFadesInTheTitleAndPulsesTheTouchText()
        {
            Host.Start();
            Intro intro = Find<Intro>();
            Assert.True(Backend.IsInitialized);
            // The head's rotation is taken before waiting so the later check proves it moved.
            float head = intro.leftHead.transform.rotation.z;

            Host.Wait(5);

            // After five seconds the white cover has faded out and the title and touch text have
            // faded in fully.
            Assert.True(intro.whiteImage.color.a <= 0);
            Assert.Equal(1, AudioListener.volume, 1);
            Assert.True(intro.title.gameObject.activeSelf && intro.title.color.a >= 1);
            Assert.True(intro.startTouchText.gameObject.activeSelf && intro.startTouchText.color.a >= 1);
            Assert.True(intro.touchImage.gameObject.activeSelf);
            Assert.NotEqual(head, intro.leftHead.transform.rotation.z);
            // The scale is sampled twice, half a second apart; a change shows that the touch text
            // pulses.
            float scale = intro.startTouchText.transform.localScale.x;
            Host.Wait(0.5f);
            Assert.NotEqual(scale, intro.startTouchText.transform.localScale.x);
            Assert.Equal(Menu(94), intro.startTouchText.text);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void EnglishPlayerSeesTheIntroLabelsInEnglish()
        {
            // Set before Start so the game loads with English as its nation.
            PlayerPrefs.SetString("nation", "en");
            Host.Start();
            Host.Wait(0.1f);

            Translation_Intro tr = Find<Translation_Intro>();
            Assert.Equal("en", GameManager.gameManager.nation);
            Assert.Equal(GameManager.gameManager.menu[94]["en"].ToString(), tr.touch_to_Start.text);
            Assert.Equal(GameManager.gameManager.menu[95]["en"].ToString(), tr.goole_login.text);
            Assert.Equal(GameManager.gameManager.menu[107]["en"].ToString(), tr.decide_2.text);
        }

        [Fact]
        public void AnOlderVersionShowsTheUpdatePromptThatOpensTheStore()
        {
            // A notice in use whose contents is 0.0.64 leads to the update panel; the next test,
            // with no notice set, shows none.
            BackendConsole.TempNotice = "{\"isUse\":true,\"contents\":\"0.0.64\"}";
            Host.Start();
            Intro intro = Find<Intro>();

            Assert.True(intro.move_Update.activeSelf);
            Assert.Equal(Menu(110), intro.update_text.text);
            Assert.Equal(Menu(111), intro.update.text);
            Host.Tap("Intro.Move_Update");
            // The button opens the game's store page through a market URL.
            Assert.Contains("market://details?id=com.example.game", Engine.OpenedUrls);
        }

        [Fact]
        public void TheCurrentVersionShowsNoUpdatePrompt()
        {
            Host.Start();
            Assert.False(Find<Intro>().move_Update.activeSelf);
        }

        [Fact]
        public void AServerThatFailsToStartShowsTheNetworkWarningAndClosingItReloads()
        {
            Host.Run("network off");
            Host.Start();
            Intro intro = Find<Intro>();
            // Without a backend, the network warning is open right after boot.
            Assert.True(intro.warningCanvas.activeSelf);
            Assert.Equal(Menu(113), intro.warningText.text);

            Host.Run("network on");
            // The network is back before the close, so the reload that follows starts the backend.
            Host.Tap("Intro.Warning_x");

            Intro reloaded = Find<Intro>();
            // A new Intro instance, not the old one, shows the scene was loaded again.
            Assert.NotSame(intro, reloaded);
            Assert.Equal("Intro", Engine.ActiveScene);
            Assert.False(reloaded.warningCanvas.activeSelf);
            Assert.True(Backend.IsInitialized);
        }
    }
}
