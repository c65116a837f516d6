/*
 * Drives the lobby through Host taps, waits and key presses, then checks quests, tutorial arrows,
 * stage entry and exit against scene objects found with Find and against backend columns read with
 * Column. Each test starts from Player() and Lobby(). Every Update here is followed by another
 * Lobby() before anything is checked, and objects such as the Tutorial or MainServer are found
 * again after that reload. Stage entry is judged two ways: by the map count in the item row, and
 * by Engine.ActiveScene after a wait of a few seconds.
 */
using Play;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The quests panel, the tutorial arrows and the way from the stage map into a stage.</summary>
    public class LobbyQuestStageTests : LobbyTest
    {
        /// <summary>
        /// Compared verbatim, rich-text colour tag included. The second test shows it once stage 2
        /// is reached and quest one is accepted while the item row holds no map; a new player's map
        /// count reads 0 in StageOneAndUnlimitedMapsTakeNoMap.
        /// </summary>
        const string NoMap = "<color=#BA6603>지도</color>가 부족합니다.";

        [Fact]
        public void TheQuestPanelShowsTheRowsProgressAndAcceptsQuestOne()
        {
            Player();
            Lobby();
            // A new player's Quest_State is 0. The Bird_Count of 42 written next is what the third
            // innocence counter shows after the reload.
            Assert.Equal("0", Column("Quest_Achievements", "Quest_State"));
            Update("Quest_Achievements", "Bird_Count", 42);
            Lobby();
            LevelMove level = Find<LevelMove>();
            // The camera position is captured before the tap, so the move to the quest view is
            // checked as a change, not against a fixed point.
            Vector3 lobbyView = level.cam.transform.localPosition;
            Host.Tap("LevelMove.MoveAchievement");
            Assert.NotEqual(lobbyView, level.cam.transform.localPosition);
            Achivement quests = Find<Achivement>();
            Assert.Equal(Menu(138), quests.quest_1_State.text);
            Assert.Equal(new Color(0.33f, 0.33f, 0.33f, 1f), quests.quest_2_State.color);
            // For a new player the first two counters are already full (10 / 10, 30 / 30). Only
            // the third reflects the 42 written above, against a target of 50.
            Assert.Equal(new[] { "10 / 10", "30 / 30", "42 / 50" }, new[] { quests.innocence_Process.text, quests.innocence_Process_2.text, quests.innocence_Process_3.text });
            Assert.Equal("0 / 10", quests.poisoned_Process.text);

            // Accepting writes 1 into Quest_State and swaps the first quest's label from Menu(138)
            // to Menu(137).
            Host.Tap("Achivement.Quest_Accept");
            Assert.Equal("1", Column("Quest_Achievements", "Quest_State"));
            Assert.Equal(Menu(137), quests.quest_1_State.text);
            // The label is checked again after Change_En: the language switch must not bring back
            // the not-accepted text.
            Host.Tap("Translation.Change_En");
            Assert.Equal(Menu(137), quests.quest_1_State.text);
            // MoveRetrun puts the camera back at the fixed lobby position (0, -0.284, -2.851), not
            // merely at some other point.
            Host.Tap("LevelMove.MoveRetrun");
            Assert.Equal(new Vector3(0, -0.284f, -2.851f), level.cam.transform.localPosition);
        }

        [Fact]
        public void TheTutorialArrowsShowWhatTheRowsCallFor()
        {
            Player();
            Lobby();
            Tutorial tutorial = Find<Tutorial>();
            // A new player sees the start arrow. MoveLevel then TutorialCheck hides it, and one
            // second later the stage arrow appears.
            Assert.True(tutorial.startArrow.activeSelf);
            Host.Tap("LevelMove.MoveLevel");
            Host.Tap("Tutorial.TutorialCheck");
            Assert.False(tutorial.startArrow.activeSelf);
            Host.Wait(1);
            Assert.True(tutorial.stageArrow.activeSelf);
            Host.Tap("Tutorial.StartStage3");
            Assert.False(tutorial.stageArrow.activeSelf);

            // Stage 1 cleared, quest 1 not taken: the arrow points at the quests, then at the accept button.
            Update("character", "stage", 2);
            Lobby();
            tutorial = Find<Tutorial>();
            Assert.True(tutorial.stageArrow.activeSelf);
            // Positions are compared exactly: x = -459 before Stage2_Quest_Check, and x = 384 half
            // a second after it.
            Assert.Equal(-459f, tutorial.stageArrow.transform.localPosition.x);
            Host.Tap("Tutorial.Stage2_Quest_Check");
            Host.Wait(0.5f);
            Assert.Equal(384f, tutorial.stageArrow.transform.localPosition.x);
            Host.Tap("Achivement.Quest_Accept");
            // After accepting and reloading, the whole Tutorial object is inactive, not only its
            // stage arrow.
            Lobby();
            Assert.False(Find<Tutorial>().gameObject.activeSelf);
            Assert.False(Find<Tutorial>().stageArrow.activeSelf);
        }

        [Fact]
        public void AReachedStageTakesAMapAndLoadsFromTheStageMap()
        {
            // Player(3) with 2 maps and save_time set to the server's current time, so stage 3 can
            // be entered.
            Player(3);
            Update("item", "map", 2, "save_time", ServerNow());
            Lobby();
            LevelMove level = Find<LevelMove>();
            ChageLevelImage start = Find<ChageLevelImage>();
            // MoveLevel toggles the stage map; each tap waits 0.5 s for the move. Opening swaps
            // the start sprite to StartSecondImage and the text to Menu(37); the second tap
            // restores StartFirstImage and Menu(36).
            Assert.Same(start.StartFirstImage, start.StartButton.sprite);
            Host.Tap("LevelMove.MoveLevel");
            Host.Wait(0.5f);
            Assert.True(level.levelImage.activeSelf);
            Assert.Same(start.StartSecondImage, start.StartButton.sprite);
            Assert.Equal(Menu(37), level.text.text);
            Host.Tap("LevelMove.MoveLevel");
            Host.Wait(0.5f);
            Assert.False(level.levelImage.activeSelf);
            Assert.Same(start.StartFirstImage, start.StartButton.sprite);
            Assert.Equal(Menu(36), level.text.text);

            Host.Tap("LevelMove.MoveLevel");
            Host.Wait(0.5f);
            // The map is taken at the tap (2 → 1), before the scene changes. The load itself is
            // confirmed only after 3 s.
            Host.Tap("LevelMove.SetStage3");
            Assert.Equal("1", Column("item", "map"));
            Host.Wait(3);
            Assert.Equal("Stage3", Engine.ActiveScene);
        }

        [Fact]
        public void StageOneAndUnlimitedMapsTakeNoMap()
        {
            Player();
            Lobby();
            // Stage 1 loads with a new player's map count of 0, and the count stays 0.
            Host.Tap("LevelMove.SetStage1");
            Host.Wait(3);
            Assert.Equal("Stage1", Engine.ActiveScene);
            Assert.Equal("0", Column("item", "map"));

            Update("character", "stage", 3);
            // With Unlimited_Map set to 1, entering stage 3 loads the scene and the single map
            // stays at 1.
            Update("item", "map", 1, "Unlimited_Map", 1, "save_time", ServerNow());
            Lobby();
            Host.Tap("LevelMove.SetStage3");
            Host.Wait(3);
            Assert.Equal("Stage3", Engine.ActiveScene);
            Assert.Equal("1", Column("item", "map"));
        }

        [Fact]
        public void ALockedStageOrNoMapKeepsThePlayerInTheLobby()
        {
            Player();
            Lobby();
            MainServer server = Find<MainServer>();
            // Two different refusals for a new player: Menu(5) for stage 2, and Menu(3) for stage
            // 12.
            Host.Tap("LevelMove.SetStage2");
            Assert.Equal(Menu(5), server.waringText.text);
            Host.Tap("LevelMove.SetStage12");
            Assert.Equal(Menu(3), server.waringText.text);

            Update("character", "stage", 2);
            Update("item", "save_time", ServerNow());
            Lobby();
            server = Find<MainServer>();
            Host.Tap("LevelMove.SetStage2");
            // Stage 2 reached but quest one not accepted is still refused with Menu(5). Only after
            // Quest_Accept does the refusal turn into the no-map warning.
            Assert.Equal(Menu(5), server.waringText.text);
            Host.Tap("Achivement.Quest_Accept");
            Host.Tap("LevelMove.SetStage2");
            Assert.Equal(NoMap, server.waringText.text);
            // The scene is still Main after 3 s, so the refused tap started no load.
            Host.Wait(3);
            Assert.Equal("Main", Engine.ActiveScene);

            Update("character", "stage", 13);
            Lobby();
            // With stage 13 reached, tapping stage 12 gives a third message, Menu(162).
            Host.Tap("LevelMove.SetStage12");
            Assert.Equal(Menu(162), Find<MainServer>().waringText.text);
        }

        [Fact]
        public void EscapeAsksToExitAndExitQuits()
        {
            Player();
            Lobby();
            // Escape is sent as a press and then a release. The exit popup must be open after the
            // release, and Exit_Game then sets Engine.QuitRequested.
            Host.Key("Escape", true);
            Host.Key("Escape", false);
            Assert.True(Find<LevelMove>().exit_Popup.activeSelf);
            Host.Tap("LevelMove.Exit_Game");
            Assert.True(Engine.QuitRequested);
        }
    }
}
