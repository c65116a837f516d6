/*
 * Drives the stage-1 tutorial, the tower quest NPC and the stage-12 ending through the game's own
 * tap and touch handlers, then checks each dialogue line against the localized data table. Every
 * check compares the text shown by TypeEffect with a table row for the player's language, so one
 * tap too many or too few fails the assertion. Quest progress is seeded by writing Quest_State on
 * the server before a stage loads, and is read back from the same row after the dialogue closes.
 * Next is the only way the tests advance dialogue, and it waits after each tap so the typing
 * effect can finish.
 */
using BackEnd;
using Play;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>The quests' dialogues in the tower, the stage-1 tutorial and the stage-12 ending.</summary>
    public class StageQuestTests : StageTest
    {
        static string Data(int row)
        {
            // The table is indexed first by row and then by the player's nation column, so the
            // expected line follows the current language rather than a fixed string.
            return GameManager.gameManager.data[row][GameManager.gameManager.nation].ToString();
        }

        static string Line()
        {
            // Reads whatever the typing effect has written so far, which is why callers wait after
            // each tap before comparing.
            return Find<TypeEffect>().GetComponent<Text>().text;
        }

        static void Next(int taps = 1, float seconds = 2)
        {
            // Each tap goes through the same handler a player's tap calls; with taps of 0 nothing
            // is pressed and the current line stays.
            for (int i = 0; i < taps; i++)
            {
                Host.Tap("TypeEffect.NextText2");
                Host.Wait(seconds);
            }
        }

        /// <summary>A player with quest 5 accepted reaches the top of stage 12 and taps through the given steps after the first.</summary>
        static Scene1_Ending Ending(int taps)
        {
            NewPlayer();
            // Written before Load so the stage starts with this state; the ending test expects the
            // last line to change it to 10.
            Put("Quest_Achievements", "Quest_State", 9);
            Load(12);
            Host.Touch("Player", "Rock");
            Host.Wait(2);
            // Waits 4 seconds per tap rather than Next's default of 2. The tests' rows imply the
            // first line is row 53: Ending(0) plus 6 taps reaches row 59, and Ending(16) reaches
            // 53 + 16 = 69.
            Next(taps, 4);
            return Find<Scene1_Ending>();
        }

        [Fact]
        public void AnAcceptedQuestsNpcTellsItsStoryAndTheLobbyShowsItCleared()
        {
            NewPlayer();
            Put("Quest_Achievements", "Quest_State", 1);
            // With Quest_State 1 the NPC is hidden on stage 6 but shown on stage 3.
            Assert.False(Load(6).stage_Quest_Achivement.item.quest_npc_object.activeSelf);
            Player player = Load(3);
            Assert.True(Named("QuestNpc").activeSelf);
            Host.Touch("Player", "Rock");
            Host.Wait(2);
            // The rock touch opens the NPC's dialogue at row 27, with the player's nickname and
            // menu text 21 on the two name plates.
            Assert.Equal(Data(27), Line());
            Assert.Equal("Tester1", Find<Quest_Stage>().nickname.text);
            Assert.Equal(Menu(21), Find<TypeEffect>().sentry.text);
            Assert.True(player.quest_Check && Find<Npc>().rescueCheck);
            // Rows 28 to 32 follow one per tap; the tap after row 32 closes the chat.
            for (int row = 28; row <= 32; row++)
            {
                Next();
                Assert.Equal(Data(row), Line());
            }
            Next();
            Assert.False(Find<Chat>().gameObject.activeSelf);
            Assert.False(player.quest_Check);
            // Closing the dialogue moves Quest_State on the server from 1 to 2.
            Assert.Equal("2", N("Quest_Achievements", "Quest_State"));

            Host.Run("scene Main");
            Host.Wait(1);
            // The lobby reads that row and shows quest 1 as done and quest 2 with menu text 138.
            Assert.Equal("1 / 1", Find<Achivement>().quest_1_State.text);
            Assert.Equal(Menu(138), Find<Achivement>().quest_2_State.text);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void TheSkeletonKingKeepsHisNameWhenHeSpeaksAfterTheLight()
        {
            // Lands on row 69; the next tap, row 70, must still show the king's name from menu
            // text 22.
            Ending(16);
            Assert.Equal(Data(69), Line());
            Next();
            Assert.Equal(Data(70), Line());
            Assert.Equal(Menu(22), Find<TypeEffect>().skeleton_king.text);
        }

        [Fact]
        public void TheEndingPlaysItsScenesClearsQuestFiveAndShowsTheClearBox()
        {
            Scene1_Ending ending = Ending(0);
            // The first line of the ending plays ending_music_2.
            Assert.Same(ending.ending_music_2, ending.background_music.clip);
            Assert.True(ending.background_music.isPlaying);
            Assert.Equal(Menu(22), Find<TypeEffect>().skeleton_king.text);

            // Traced from row 53: 6 taps reach 59 with the memory image fully opaque, 2 more hide
            // it, 6 more reach 67 with the curse light at half alpha, 3 more reach 70 with the
            // skeleton king shown, and 1 more hides him and the light.
            Next(6, 4);
            Assert.Equal(Data(59), Line());
            Assert.Equal(1f, ending.memory.color.a);
            Next(2, 4);
            Assert.False(ending.memory.gameObject.activeSelf);
            Next(6, 4);
            Assert.Equal(Data(67), Line());
            Assert.Equal(0.5f, ending.curse_Light.color.a);
            Next(3, 4);
            Assert.Equal(Data(70), Line());
            Assert.True(ending.skeleton_King.activeSelf);
            Next(1, 4);
            Assert.Equal(Data(71), Line());
            Assert.False(ending.skeleton_King.activeSelf);
            Assert.False(ending.curse_Light.gameObject.activeSelf);
            Next(1, 4);
            Assert.Equal(Data(72), Line());
            // At row 72 the princess is back at identity rotation, the name plate shows menu text
            // 32 and quest_Check is set again.
            Assert.Equal(Quaternion.identity, ending.princess.transform.rotation);
            Assert.Equal(Menu(32), Find<TypeEffect>().skeleton_king.text);
            Assert.True(Find<Player>().quest_Check);

            // Five default taps reach row 77; the clear box stays hidden until the tap after it,
            // which also closes the chat and writes Quest_State 10.
            Next(5);
            Assert.Equal(Data(77), Line());
            Assert.False(ending.clearbox.activeSelf);
            Next();
            Assert.True(ending.clearbox.activeSelf);
            Assert.False(Find<Chat>().gameObject.activeSelf);
            Assert.False(Find<Player>().quest_Check);
            Assert.Equal("10", N("Quest_Achievements", "Quest_State"));
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void TappingPastTheMapLineAtOnceLeavesTheMapHidden()
        {
            NewPlayer();
            Load(1);
            Host.Touch("Player", "Tutorial_Collider");
            // Two taps 0.1 seconds apart pass row 12, which shows the map, before its effect
            // finishes; row 13 must then appear with the map still hidden.
            Next(2, 0.1f);
            Host.Wait(2);
            Assert.Equal(Data(13), Line());
            Assert.False(Find<TypeEffect>().map.activeSelf);
        }

        [Fact]
        public void TheTutorialShowsEachStepAtItsTriggerAndTeachesAPotion()
        {
            NewPlayer();
            Item item = Load(1).stage_Quest_Achivement.item;
            Tutorial_Stage1 tutorial = Find<Tutorial_Stage1>();
            // The player starts stage 1 at 50 HP, so the lesson's 10-point heal shows up as 60.
            Assert.Equal(50f, (float)item.player.playerHp);
            Host.Touch("Player", "Tutorial_Collider");
            Host.Wait(2);
            Assert.Equal(Data(12), Line());
            Assert.True(Find<TypeEffect>().map.activeSelf);
            Next(2);
            Assert.False(Find<Chat>().gameObject.activeSelf);
            // Each later touch of the tutorial collider shows exactly one of these rows, and one
            // tap closes it.
            int[] rows = { 14, 15, 16, 17, 18, 19 };
            foreach (int row in rows)
            {
                Host.Touch("Player", "Tutorial_Collider");
                Host.Wait(2);
                Assert.Equal(Data(row), Line());
                Next();
                Assert.False(Find<Chat>().gameObject.activeSelf);
            }

            // The potion lesson: a potion in the bag, the bag opened, the potion drunk.
            Host.Touch("Player", "Tutorial_Collider");
            Host.Wait(2);
            Assert.Equal(Data(20), Line());
            // At row 20 the bag already shows one blue potion.
            Assert.Equal("1", item.blue_potion_text.text);
            Next(2);
            Assert.True(tutorial.upDownArrow.activeSelf);
            // The arrow must be visible before PotionTutorial is tapped; that tap opens row 22.
            Host.Tap("Tutorial_Stage1.PotionTutorial");
            Host.Wait(2);
            Assert.Equal(Data(22), Line());
            Next();
            Assert.True(tutorial.upDownArrow2.activeSelf);
            // The potion is drunk before PotionTutorial2, so row 23 shows HP 60 and no potions
            // left.
            Host.Tap("Item.BluePotion");
            Host.Tap("Tutorial_Stage1.PotionTutorial2");
            Host.Wait(2);
            Assert.Equal(Data(23), Line());
            Assert.Equal(60f, (float)item.player.playerHp);
            Assert.Equal("0", item.blue_potion_text.text);
            Next(2);

            Host.Touch("Player", "Tutorial_Collider");
            Host.Wait(2);
            Assert.Equal(Data(25), Line());
            // Row 25 registers exactly one device token with the backend and leaves the Push
            // preference at 0.
            Assert.Single(BackendConsole.DeviceTokens);
            Assert.Equal(0, PlayerPrefs.GetInt("Push"));
            Next();
            Assert.Equal(Data(26), Line());
            Next();
            Assert.False(Find<Chat>().gameObject.activeSelf);
            Assert.Empty(Engine.Errors);
        }
    }
}
