/*
 * Drives the Intro scene's log-in flows through Host: the first touch, guest and Google log-ins,
 * choosing a nickname, and the stored log-in tied to a device. Boot fills the intro field after
 * starting the game and waiting out the five-second opening. A scene reload replaces the Intro, so
 * tests look it up again. Results are read from the Intro's panels and warning text, the backend
 * session, and the rows the sign-up writes, read through Row.
 */
using BackEnd;
using GooglePlayGames;
using LitJson;
using Play;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class IntroLoginTests : GameTest
    {
        Intro intro;

        void Boot()
        {
            Host.Start();
            Host.Wait(5);
            intro = Find<Intro>();
        }

        void ChooseNickname(string name)
        {
            // Nick asks to confirm the typed name and NickNameSet commits it, so both taps are
            // needed.
            Host.Type("Intro.nickNameText", name);
            Host.Tap("Intro.Nick");
            Host.Tap("Intro.NickNameSet");
        }

        static JsonData Row(string table)
        {
            // Gives the first private row of the table for the logged-in account.
            return Backend.GameInfo.GetPrivateContents(table).GetReturnValuetoJSON()["rows"][0];
        }

        [Fact]
        public void TouchWithNoStoredLoginShowsTheLoginChoices()
        {
            Boot();
            Host.Tap("Intro.FirstTouch");
            // With no stored log-in, the touch opens the log-in choices and hides the touch
            // prompt.
            Assert.True(intro.login.activeSelf);
            Assert.False(intro.startTouchText.gameObject.activeSelf);
        }

        [Fact]
        public void TouchAfterAnEarlierLoginGoesToTheMainSceneOrBackToTheChoices()
        {
            Boot();
            Host.Tap("Intro.CustomLogin");
            Host.Run("scene Intro");
            Host.Wait(5);
            intro = Find<Intro>();
            // A guest log-in with no nickname is not kept: after the reload the touch shows the
            // choices, not the nickname form, and the stored token no longer logs in.
            Host.Tap("Intro.FirstTouch");
            Assert.True(intro.login.activeSelf);
            Assert.False(intro.nickNameCanvas.activeSelf);
            Assert.False(Backend.BMember.LoginWithTheBackendToken().IsSuccess());

            Host.Tap("Intro.CustomLogin");
            ChooseNickname("Climber");
            // Once the nickname is set, a reload and a touch go straight to Main.
            Host.Run("scene Intro");
            Host.Wait(5);
            Host.Tap("Intro.FirstTouch");
            Assert.Equal("Main", Engine.ActiveScene);
        }

        [Fact]
        public void AStoredLoginBelongsToThePhoneItWasMadeOn()
        {
            SignUp("Climber");
            // On another device the stored log-in does not apply, so the touch shows the choices,
            // and a guest log-in there needs a nickname.
            Host.Run("device phone-B");
            Boot();
            Host.Tap("Intro.FirstTouch");
            Assert.True(intro.login.activeSelf);
            Host.Tap("Intro.CustomLogin");
            Assert.True(intro.nickNameCanvas.activeSelf);

            // Back on device-0001 the stored log-in works again and opens the account named
            // Climber.
            Host.Run("device device-0001");
            Host.Run("scene Intro");
            Host.Wait(5);
            Host.Tap("Intro.FirstTouch");
            Assert.Equal("Main", Engine.ActiveScene);
            Assert.Equal("Climber", Backend.BMember.GetUserInfo().GetReturnValuetoJSON()["row"]["nickname"].ToString());
        }

        [Fact]
        public void GuestLoginSignsUpOnFirstUseAndShowsTheNicknameForm()
        {
            Boot();
            Host.Tap("Intro.FirstTouch");
            Host.Tap("Intro.CustomLogin");
            Assert.True(intro.nickNameCanvas.activeSelf);
            // The guest account uses the device id as both its id and its password.
            Assert.True(Backend.BMember.CustomLogin(Engine.DeviceId, Engine.DeviceId, "").IsSuccess());
        }

        [Fact]
        public void GoogleLoginSignsInThenLogsInToTheServer()
        {
            Boot();
            Host.Tap("Intro.GoogleLogin");
            Assert.True(PlayGamesPlatform.Instance.localUser.authenticated);
            Assert.True(intro.nickNameCanvas.activeSelf);
            // The loading image is hidden again once the log-in ends.
            Assert.False(GameManager.gameManager.loadingImage.activeSelf);
            ChooseNickname("Googler");
            // A Google sign-up stores SignUp_Type 1, where a guest stores 0.
            Assert.Equal("1", Row("character")["SignUp_Type"]["N"].ToString());
        }

        [Fact]
        public void ARefusedGoogleLoginShowsTheNetworkWarning()
        {
            Boot();
            PlayGamesPlatform.DeviceAccount = null; // the player cancels the sign-in
            Host.Tap("Intro.GoogleLogin");
            // A cancelled sign-in only hides the loading image.
            Assert.False(GameManager.gameManager.loadingImage.activeSelf);

            PlayGamesPlatform.DeviceAccount = "player@gmail.com";
            // The sign-in now succeeds but the server can't be reached, so the network warning
            // shows instead of the nickname form.
            BackendConsole.ConnectionLost = true;
            Host.Tap("Intro.GoogleLogin");
            Assert.False(GameManager.gameManager.loadingImage.activeSelf);
            Assert.True(intro.warningCanvas.activeSelf);
            Assert.Equal(Menu(113), intro.warningText.text);
            Assert.False(intro.nickNameCanvas.activeSelf);
        }

        [Fact]
        public void ANewNicknameStoresTheStartingRowsAndAsksForThePrologue()
        {
            Boot();
            Host.Tap("Intro.CustomLogin");
            Host.Type("Intro.nickNameText", "Tester1");
            Host.Tap("Intro.Nick");
            // The confirmation text puts the typed name between menu rows 133 and 108.
            Assert.Equal(Menu(133) + "Tester1" + Menu(108), intro.checkNinkNamteText.text);
            Host.Tap("Intro.NickNameSet");

            // Committing a new account's name moves to Scene1, the prologue.
            Assert.Equal("Scene1", Engine.ActiveScene);
            Assert.Equal("Tester1", Backend.BMember.GetUserInfo().GetReturnValuetoJSON()["row"]["nickname"].ToString());
            JsonData item = Row("item");
            Assert.Equal("100", item["hp"]["N"].ToString());
            Assert.Equal("0", item["potion"][0]["blue_potion"]["N"].ToString());
            JsonData character = Row("character");
            Assert.Equal("1", character["stage"]["N"].ToString());
            Assert.Equal("0", character["SignUp_Type"]["N"].ToString());
            Assert.Equal("1", character["character_Level"][0]["King's_knight_Level"]["N"].ToString());
            string gamer = Backend.BMember.GetUserInfo().GetReturnValuetoJSON()["row"]["inDate"].ToString();
            // Public_Info is read as public contents by the player's inDate.
            JsonData info = Backend.GameInfo.GetPublicContentsByGamerIndate("Public_Info", gamer).GetReturnValuetoJSON()["rows"][0];
            Assert.Equal("2", info["current_character"]["N"].ToString());
            Assert.Equal("9999989", info["stage_fourteen"]["N"].ToString());
        }

        [Fact]
        public void AMalformedOrTakenNicknameIsRefused()
        {
            Boot();
            Host.Tap("Intro.CustomLogin");
            ChooseNickname("");
            // An empty name gets the warning of menu row 109; so does bad name!, which also clears
            // the field.
            Assert.Equal(Menu(109), intro.warningText.text);
            ChooseNickname("bad name!");
            Assert.True(intro.warningCanvas.activeSelf);
            Assert.Equal(Menu(109), intro.warningText.text);
            Assert.Equal("", intro.nickNameText.text);

            Host.Tap("Intro.Warning_x");
            // Closing the warning returns to the nickname form showing its first text.
            Assert.True(intro.nickNameCanvas.activeSelf && intro.text1.activeSelf && !intro.text2.activeSelf);

            // Another account takes the name Taken; when the guest logs in again and picks it, it
            // gets menu row 112 and stays on Intro.
            Backend.BMember.Logout();
            Backend.BMember.CustomSignUp("other", "other", "");
            Backend.BMember.CreateNickname(false, "Taken");
            Host.Tap("Intro.CustomLogin");
            ChooseNickname("Taken");
            Assert.Equal(Menu(112), intro.warningText.text);
            Assert.Equal("Intro", Engine.ActiveScene);

            // With the connection lost, no name is set: the network warning, and no starting rows.
            BackendConsole.ConnectionLost = true;
            ChooseNickname("Fresh");
            Assert.Equal(Menu(113), intro.warningText.text);
            Assert.Equal("Intro", Engine.ActiveScene);
        }

        [Fact]
        public void AHangulNicknameIsShownBold()
        {
            Boot();
            Host.Tap("Intro.CustomLogin");
            Host.Type("Intro.nickNameText", "용사");
            Host.Tap("Intro.CheckHangul");
            // CheckHangul sets the name bold for Hangul text and back to normal for Latin text.
            Assert.Equal(FontStyle.Bold, intro.nick.fontStyle);
            Host.Type("Intro.nickNameText", "Hero");
            Host.Tap("Intro.CheckHangul");
            Assert.Equal(FontStyle.Normal, intro.nick.fontStyle);
        }
    }
}
