/*
 * Checks the story scenes a new player sees, against rows of GameManager's data table. A tap on
 * TypeEffect.NextText2 either completes the line being typed or moves on to the next row. After
 * the last row, the walk to the tower leads to the Main scene. Each assertion compares the text on
 * screen with the row expected at that moment, read fresh through Data and Line.
 */
using Play;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class PrologueTests : GameTest
    {
        /// <summary>
        /// Returns row's text in the nation column that GameManager currently holds;
        /// TheStoryIsInTheSavedLanguage indexes the table by an explicit nation instead.
        /// </summary>
        static string Data(int row)
        {
            return GameManager.gameManager.data[row][GameManager.gameManager.nation].ToString();
        }

        /// <summary>
        /// Reads the Text component on the object that carries TypeEffect, looked up again on every
        /// call.
        /// </summary>
        static Text Line()
        {
            return Find<TypeEffect>().GetComponent<Text>();
        }

        [Fact]
        public void ANewPlayerSeesTheStoryWalksToTheTowerAndReachesTheLobby()
        {
            SignUp();
            Host.Wait(0.2f);
            Assert.Equal("Scene1", Engine.ActiveScene);
            // Assert.StartsWith checks that row 0 begins with what is shown, and the next line
            // checks that the two are not equal, so 0.2 seconds in, row 0 is still being typed.
            Assert.StartsWith(Line().text, Data(0));
            Assert.NotEqual(Data(0), Line().text);
            Host.Tap("TypeEffect.NextText2");
            Assert.Equal(Data(0), Line().text);

            PlayerColoiderCheck check = Find<PlayerColoiderCheck>();
            for (int row = 1; row <= 11; row++)
            {
                Host.Tap("TypeEffect.NextText2");
                Host.Wait(4);
                // Row 7 is reached when the knights walk; touching the tower trigger must stop
                // them, leaving z unchanged to one decimal, and switch to the third camera with
                // the arrow active.
                if (row == 7)
                {
                    // Step 11 hid the chat and the knights walk until the tower's trigger.
                    Assert.False(Find<Scene2>().chat.activeSelf);
                    float z = check.transform.position.z;
                    Assert.True(z > 10);
                    Host.Touch("PlayerColoiderCheck", "tower");
                    Host.Wait(3);
                    Assert.Equal(z, check.transform.position.z, 1);
                    Assert.True(check.cam3.gameObject.activeSelf && !check.cam2.gameObject.activeSelf);
                    Assert.True(check.arrow.activeSelf && check.image.raycastTarget);
                }
                Assert.Equal(Data(row), Line().text);
            }

            // One more tap after row 11 ends the story, and four seconds later Main is the active
            // scene.
            Host.Tap("TypeEffect.NextText2");
            Host.Wait(4);
            Assert.Equal("Main", Engine.ActiveScene);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void ATapRightAfterTheNicknameCompletesTheFirstLine()
        {
            SignUp();
            // The tap comes with no wait at all after sign-up, and still completes row 0 at once.
            Host.Tap("TypeEffect.NextText2");
            Assert.Equal(Data(0), Line().text);
        }

        [Fact]
        public void ATapCompletesATypingLineForGoodAndTheNextLineTypesFromItsStart()
        {
            Host.Start("Scene1");
            Host.Wait(0.1f);
            Host.Tap("TypeEffect.NextText2");
            Host.Wait(2);
            Assert.Equal(Data(0), Line().text);
            // After the completing tap and two seconds of play, textNumber has moved on to 2.
            Assert.Equal(2, (int)Find<TypeEffect>().textNumber);

            // Two scenes with the chat hidden, then step 6 follows step 5's finished line at once.
            Host.Tap("TypeEffect.NextText2");
            Host.Wait(4);
            Host.Tap("TypeEffect.NextText2");
            Host.Wait(4);
            Assert.Equal(Data(2), Line().text);
            Host.Tap("TypeEffect.NextText2");
            // Straight after this tap only the first character of row 3 is shown, so typing
            // restarts from the start rather than carrying on from the previous line; three
            // seconds later the whole row is shown.
            Assert.Equal(Data(3).Substring(0, 1), Line().text);
            Host.Wait(3);
            Assert.Equal(Data(3), Line().text);
        }

        [Theory]
        [InlineData("en", FontStyle.Normal)]
        [InlineData("jp", FontStyle.Bold)]
        public void TheStoryIsInTheSavedLanguage(string nation, FontStyle style)
        {
            // The nation is saved before the scene starts, and the expected font style goes with
            // it: Normal for "en", Bold for "jp".
            PlayerPrefs.SetString("nation", nation);
            Host.Start("Scene1");
            Host.Wait(10);
            TypeEffect typeEffect = Find<TypeEffect>();
            Assert.Equal(GameManager.gameManager.data[0][nation].ToString(), Line().text);
            // The sentry text comes from row 21 of the menu table in the same nation column.
            Assert.Equal(GameManager.gameManager.menu[21][nation].ToString(), typeEffect.sentry.text);
            Assert.Equal(style, Line().fontStyle);
            Assert.Equal(style, typeEffect.sentry.fontStyle);
            Assert.Empty(Engine.Errors);
        }
    }
}
