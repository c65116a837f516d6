/*
 * Checks movement and level flow across the stages: loading all twelve stage scenes, filling the
 * stage UI from the player's rows, running and jumping, swapping the sides of the controls,
 * turning at corners, and the moving platforms. Positions are read after fixed waits, so speeds
 * are checked as distance ranges over a known time. Menu(87) is the word that follows a floor
 * number in the floor texts, and Menu(156) begins the floor range text.
 */
using System.Collections.Generic;
using Play;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class StageMoveTests : StageTest
    {
        [Fact]
        public void EveryStageLoadsAndRunsForAPlayerWithANickname()
        {
            NewPlayer();
            // For each n from 1 to 12, the console loads Stage n and runs it for ten seconds;
            // Item.what_Stage must then equal n and no errors may be logged.
            for (int n = 1; n <= 12; n++)
            {
                Host.Run("scene Stage" + n);
                Host.Wait(10);
                Assert.Equal(n, (int)Find<Item>().what_Stage);
                Assert.Empty(Engine.Errors);
            }
        }

        [Fact]
        public void LoadingAStageReadsThePlayersRowsAndCountsTheAttempt()
        {
            NewPlayer();
            // An hp of 120 sets both the HP text and the slider maximum to 120.
            Put("item", "hp", 120);
            // Three blue potions show in white, while red, with none, shows dimmed with a red
            // channel of 0.33.
            Put("item", "potion", new Dictionary<string, int> { { "blue_potion", 3 }, { "orange_potion", 0 }, { "red_potion", 0 }, { "purple_potion", 0 }, { "rainbow_potion", 0 } });
            Item item = Load(3).stage_Quest_Achivement.item;

            Assert.Equal("120 / 120", item.player.ui.hp.text);
            Assert.Equal(120f, item.player.ui.hpSlider.maxValue);
            Assert.Equal("3", item.blue_potion_text.text);
            Assert.Equal(Color.white, item.blue_potion_text.color);
            Assert.Equal("0", item.red_potion_text.text);
            Assert.Equal(0.33f, item.red_potion_text.color.r);
            Assert.True(item.king_knight.activeSelf);
            Assert.False(item.black_knight.activeSelf);
            // On stage 3 the damage is 5 + 9 - 4 + 2 = 12.
            Assert.Equal(5 + 3 * 3 - 4 + 2, (int)item.player.damage);
            // Stage 3 starts on floor 13 and covers floors 13 to 20.
            Assert.Equal("(13" + Menu(87) + ")", item.setting_floor_current.text);
            Assert.Equal(Menu(156) + "13~20" + Menu(87), item.player.ui.floorText.text);
            Assert.False(item.timer_Text.enabled);
            Assert.Equal("1", Row("character")["challenge_success_count"][0]["stage_3_challenge_Count"]["N"].ToString());

            // A second load of stage 3 raises its attempt count to 2 and leaves stage 2's count at
            // 0.
            Load(3);
            Assert.Equal("2", Row("character")["challenge_success_count"][0]["stage_3_challenge_Count"]["N"].ToString());
            Assert.Equal("0", Row("character")["challenge_success_count"][0]["stage_2_challenge_Count"]["N"].ToString());
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void TheStickOrTheArrowsRunAndTheButtonOrKeyJumps()
        {
            NewPlayer();
            Player player = Load(2);
            Vector3 start = player.transform.position;
            Host.Stick(1, 0);
            Host.Wait(1);
            Host.Stick(0, 0);
            // One second of full stick to the right moves the player 3.8 to 4.2 in x, and half a
            // second of left arrow takes back about half of that.
            Assert.InRange(player.transform.position.x - start.x, 3.8f, 4.2f);
            // The model and the king knight stay at the player's position.
            Assert.Equal(player.transform.position, Named("Model").transform.position);
            Assert.Equal(player.transform.position, player.stage_Quest_Achivement.item.king_knight.transform.position);
            Host.Key("LeftArrow", true);
            Host.Wait(0.5f);
            Host.Key("LeftArrow", false);
            Assert.InRange(player.transform.position.x - start.x, 1.8f, 2.3f);
            Assert.Equal(start.z, player.transform.position.z);

            // Standing still keeps the player on the floor; each jump leaves it and lands back.
            float ground = player.transform.position.y;
            // Ten seconds of standing still must not change the height at all.
            Host.Wait(10);
            Assert.Equal(ground, player.transform.position.y);
            for (int jump = 0; jump < 2; jump++)
            {
                Host.Key("Space", true);
                Host.Wait(0.3f);
                Assert.True(player.transform.position.y > ground + 1);
                Host.Key("Space", false);
                // Releasing Space clears j at once, and 1.5 seconds later the player is back on
                // the ground.
                Assert.False(player.j);
                Host.Wait(1.5f);
                Assert.Equal(ground, player.transform.position.y);
            }

            JoyButton button = Find<JoyButton>();
            // The on-screen button is pressed with a null event; j is set within 0.05 seconds of
            // the press and cleared within 0.05 seconds of the release.
            button.OnPointerDown(null);
            Host.Wait(0.05f);
            Assert.True(player.j);
            button.OnPointerUp(null);
            Host.Wait(0.05f);
            Assert.False(player.j);
        }

        [Fact]
        public void TheControlsSwapSidesAndStaySwapped()
        {
            NewPlayer();
            Load(2);
            RectTransform stick = Find<JoyController>().joystick.GetComponent<RectTransform>();
            Vector2 home = stick.anchoredPosition;
            Host.Tap("JoyController.Change_Left_Right");
            // The swap moves the stick to (960, -5) and saves -1 under JoyStick.
            Assert.Equal(new Vector2(960, -5), stick.anchoredPosition);
            Assert.Equal(-1, PlayerPrefs.GetInt("JoyStick"));

            // A fresh load reads the saved -1 and opens with the swapped layout. Tapping swap
            // again restores the stick's first position and saves 0.
            Load(2);
            JoyController joy = Find<JoyController>();
            Assert.Equal(new Vector2(960, -5), joy.joystick.GetComponent<RectTransform>().anchoredPosition);
            Assert.Equal(new Vector2(-496, 539.2323f), joy.joyButton.GetComponent<RectTransform>().anchoredPosition);
            Host.Tap("JoyController.Change_Left_Right");
            Assert.Equal(home, joy.joystick.GetComponent<RectTransform>().anchoredPosition);
            Assert.Equal(0, PlayerPrefs.GetInt("JoyStick"));
        }

        [Fact]
        public void SwappedControlsLoadAndSwapBackWithoutAStickBackground()
        {
            NewPlayer();
            // The saved -1 is in place before the scene starts. The stick background is removed
            // before any frame runs, yet after one second the swap image is mirrored and swapping
            // back places the button at (0, 539.2323) with no errors.
            PlayerPrefs.SetInt("JoyStick", -1);
            Host.Run("scene Stage2");
            JoyController joy = Find<JoyController>();
            joy.joystick_background = null;
            Host.Wait(1);
            Assert.Equal(-1f, joy.Change_Left_Right_Image.transform.localScale.x);
            Host.Tap("JoyController.Change_Left_Right");
            Assert.Equal(new Vector2(0, 539.2323f), joy.joyButton.GetComponent<RectTransform>().anchoredPosition);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void ClimbingACornerTurnsTheCameraCountsTheFloorAndHeals()
        {
            NewPlayer();
            Put("Public_Info", "current_character", 1);
            Player player = Load(2);
            Host.Touch("Player", "Spike");
            Host.Wait(1);
            // Character 1 on stage 2 takes 5 + 6 + 2 = 13 from a spike, leaving 87.
            Assert.Equal(100 - (5 + 6 + 2), (float)player.playerHp);

            float ground = player.transform.position.y;
            // The first corner turns the player to Right on myFloor 2 and floor 6, turns the
            // camera to a yaw of 270 and sets its target height to 14.17.
            Host.Touch("RotatorColider", "Player");
            Assert.Equal(Player.RotateDir.Right, (int)player.direction);
            Assert.Equal(2, (int)player.myFloor);
            Assert.Equal(6, (int)player.myfloor_int);
            Assert.Equal("(6" + Menu(87) + ")", player.stage_Quest_Achivement.item.setting_floor_current.text);
            Assert.True(Named("stage2").activeSelf);
            Assert.Equal(270f, player.camraTracking.transform.eulerAngles.y, 1);
            Assert.Equal(14.17f, player.camraTracking.targetPosition.y);
            Host.Wait(2);
            // Two seconds after the corner the HP is 87 + 10 + 2 = 99, and stage1 is hidden.
            Assert.Equal(100 - 13 + 10 + 2, (float)player.playerHp);
            Assert.False(Named("stage1").activeSelf);

            Host.Wait(1.2f);
            Assert.Equal(ground, player.transform.position.y);
            float z = player.transform.position.z;
            Host.Stick(1, 0);
            Host.Wait(0.5f);
            Host.Stick(0, 0);
            // After the turn, the same stick push to the right moves the player along z by 1.8 to
            // 2.3 in half a second.
            Assert.InRange(player.transform.position.z - z, 1.8f, 2.3f);

            // The second corner turns the player to Back on floor 7, raises the camera target to
            // 24.67, shows stage3 and enables RotateLight.
            Host.Touch("RotatorColider2", "Player");
            Assert.Equal(Player.RotateDir.Back, (int)player.direction);
            Assert.Equal(7, (int)player.myfloor_int);
            Assert.Equal(24.67f, player.camraTracking.targetPosition.y);
            Assert.True(Named("stage3").activeSelf);
            Assert.True(Find<RotateLight>().enabled);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void LaddersLiftsSinkingFloorsAndTheSawMove()
        {
            NewPlayer();
            Player player = Load(5);
            float y = player.transform.position.y;
            // On the ladder, pushing the stick up snaps x to -3, climbs about 2 in half a second
            // and clears ladderCheck. Pushing down after touching the ladder again goes back part
            // of the way, and a second later the player is at the start height.
            Host.Touch("Player", "Ladder");
            Host.Stick(0, 1);
            Host.Wait(0.5f);
            Assert.Equal(-3f, player.transform.position.x);
            Assert.InRange(player.transform.position.y - y, 1.8f, 2.2f);
            Assert.False(player.ladderCheck);
            Host.Touch("Player", "Ladder");
            Host.Stick(0, -1);
            Host.Wait(0.25f);
            Assert.InRange(player.transform.position.y - y, 0.7f, 1.3f);
            Host.Touch("Player", "Ladder");
            Host.Wait(1);
            Assert.Equal(y, player.transform.position.y);
            Host.Stick(0, 0);

            // A lift carries the player up and leaves it at its height; a sinking floor takes it down.
            Transform lift = Named("Lift").transform;
            float liftStart = lift.position.y;
            Host.Touch("Player", "Lift");
            Host.Wait(1);
            Assert.InRange(lift.position.y - liftStart, 1.9f, 2.1f);
            // Riding the lift, the player rises by the same amount as the lift, to two decimals,
            // and stays at that height when the lift sinks back near its start three seconds
            // later.
            Assert.Equal(y + lift.position.y - liftStart, player.transform.position.y, 2);
            y = player.transform.position.y;
            Host.Wait(3);
            Assert.InRange(lift.position.y - liftStart, 0f, 0.2f);
            Assert.Equal(y, player.transform.position.y);

            // The sinking floor drops to about -1 in half a second, carrying the player down with
            // it. A jump off it clears DownCheck, and within three seconds the floor rises back
            // near 0.
            Transform sink = Named("SinkFloor").transform;
            Host.Touch("Player", "SinkFloor");
            Host.Wait(0.5f);
            Assert.InRange(sink.position.y, -1.1f, -0.9f);
            Assert.Equal(y + sink.position.y, player.transform.position.y, 2);
            y = player.transform.position.y;
            Host.Touch("Player", "SinkFloor");
            Host.Key("Space", true);
            Host.Wait(0.2f);
            Host.Key("Space", false);
            Assert.True(player.transform.position.y > y + 1);
            Assert.False(player.DownCheck);
            Host.Wait(3);
            Assert.InRange(sink.position.y, -0.2f, 0f);

            Transform saw = Named("Saw").transform;
            Rotater blade = Find<Rotater>();
            float low = 0, high = 0;
            bool right = false, left = false;
            // The loop runs 120 steps of 1/30 second, four seconds in all, recording the saw's
            // furthest x on each side, which must reach about -9 and 9, and checking that the
            // blade spins at both +1500 and -1500.
            for (int i = 0; i < 120; i++)
            {
                Host.Wait(1 / 30f);
                low = System.Math.Min(low, saw.localPosition.x);
                high = System.Math.Max(high, saw.localPosition.x);
                right |= blade.sr == 1500f;
                left |= blade.sr == -1500f;
            }
            Assert.InRange(low, -9f, -8.5f);
            Assert.InRange(high, 8.5f, 9f);
            Assert.True(right && left);
            Assert.Empty(Engine.Errors);
        }
    }
}
