/*
 * Checks each stage's hazards against the player's HP, position and quest counters. Host.Touch
 * stands for a contact between two named objects, and Host.Wait runs the game for that many
 * seconds, so every assertion reads the state after a fixed stretch of play. The expected damage
 * for stage n is written as 5 + 3 * n - 4 + 2, the same form that StageMoveTests checks as
 * Player.damage.
 */
using System.Collections.Generic;
using Play;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class StageHazardTests : StageTest
    {
        [Fact]
        public void SpikesHurtAndPushAwayFromTheSideTheyHitFrom()
        {
            NewPlayer();
            Player player = Load(6);
            // For stage 6 this is 5 + 18 - 4 + 2 = 21, so the first spike leaves 79 HP.
            int damage = 5 + 3 * 6 - 4 + 2;
            float x = player.transform.position.x, y = player.transform.position.y;
            Host.Touch("Player", "Spike");
            Host.Wait(0.1f);
            // A spike first lifts the player by more than 0.3 within 0.1 seconds, then lets them
            // land back at the same y within a second.
            Assert.True(player.transform.position.y > y + 0.3f);
            Host.Wait(1);
            Assert.Equal(y, player.transform.position.y);
            Assert.Equal(100 - damage, (float)player.playerHp);
            Assert.Equal((100 - damage) + " / 100", player.ui.hp.text);
            Assert.Equal(100f - damage, player.ui.hpSlider.value);
            // The knockback pushes the player 0.6 to 0.8 towards negative x.
            Assert.InRange(player.transform.position.x - x, -0.8f, -0.6f);

            float z = player.transform.position.z;
            // A side spike pushes along z instead of x, and costs the same 21 HP again.
            Host.Touch("Player", "SideSpike");
            Host.Wait(1);
            Assert.Equal(100 - 2 * damage, (float)player.playerHp);
            Assert.InRange(player.transform.position.z - z, -0.8f, -0.6f);
            Assert.Equal(y, player.transform.position.y);

            // After running right for 1.6 seconds the player meets a spike from the other side, so
            // this knockback goes towards positive x.
            Host.Stick(1, 0);
            Host.Wait(1.6f);
            Host.Stick(0, 0);
            x = player.transform.position.x;
            Host.Touch("Player", "Spike");
            Host.Wait(0.5f);
            Assert.Equal(100 - 3 * damage, (float)player.playerHp);
            Assert.InRange(player.transform.position.x - x, 0.6f, 0.8f);
            Assert.Equal(y, player.transform.position.y);
        }

        [Fact]
        public void SuperArmourKeepsThePlayerInPlace()
        {
            NewPlayer();
            // Character 0 with Black_knight_Level 92 shows the black knight. A spike then costs
            // only 1 HP, leaving 99, and moves the player back by no more than 0.05.
            Put("Public_Info", "current_character", 0);
            Put("character", "character_Level", new Dictionary<string, int> { { "Black_knight_Level", 92 } });
            Player player = Load(6);
            Assert.True(player.stage_Quest_Achivement.item.black_knight.activeSelf);
            float x = player.transform.position.x;
            Host.Touch("Player", "Spike");
            Host.Wait(0.5f);
            Assert.Equal(99f, (float)player.playerHp);
            Assert.InRange(player.transform.position.x - x, -0.05f, 0f);
        }

        [Fact]
        public void CannonBallsFallingLogsAndSpearsHurtOnTheirTimers()
        {
            NewPlayer();
            Player player = Load(6);
            int damage = 5 + 3 * 6 - 4 + 2;
            Transform spear = Named("Spear").transform;
            // At load the spear starts retracted, with a y scale under 0.3.
            Assert.True(spear.localScale.y < 0.3f);
            GameObject ball = Named("CannonBall");
            GameObject wood = Named("Wood");
            Host.Wait(0.75f);
            // At 0.75 seconds the cannon barrel is stretched to a y scale between 1.02 and 1.045.
            Assert.InRange(Named("CannonBarrel").transform.localScale.y, 1.02f, 1.045f);
            Host.Wait(1.45f);
            // By 2.2 seconds both the ball and the log are active, and the ball is below x 9.
            Assert.True(ball.activeSelf && wood.activeSelf);
            Assert.True(ball.transform.position.x < 9f);

            Host.Touch("Player", "Wood");
            Host.Wait(1.2f);
            // The log costs 28 more than the stage damage: 100 - 21 - 28 = 51 HP. The ball then
            // costs another 21, leaving 30, and each hazard deactivates after its hit.
            Assert.Equal(100 - damage - 28, (float)player.playerHp);
            Assert.False(wood.activeSelf);
            Host.Touch("Player", "CannonBall");
            Host.Wait(0.5f);
            Assert.Equal(100 - 2 * damage - 28, (float)player.playerHp);
            Assert.False(ball.activeSelf);
            Assert.True(spear.localScale.y > 0.88f);

            // Once SpearCheck meets the spear, it is retracted again within 4.2 seconds.
            Host.Touch("SpearCheck", "Spear");
            Host.Wait(4.2f);
            Assert.True(spear.localScale.y < 0.3f);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void FallsCostHpDropFourFloorsAndTheBottomKills()
        {
            NewPlayer();
            Player player = Load(4);
            // A landing after a fall on stage 4 costs the stage damage plus 20: 5 + 12 - 4 + 2 +
            // 20 = 35.
            int landing = 5 + 3 * 4 - 4 + 2 + 20;
            Host.Touch("RotatorColider", "Player");
            Host.Wait(3.2f);
            // A jump, and in the air a fall through the FailWall: the HP goes on landing.
            Host.Key("Space", true);
            Host.Key("Space", false);
            float camera = player.camraTracking.transform.position.y;
            Host.Touch("Player", "FailWall");
            // The camera's target drops by 10.60558 at the moment of the FailWall contact, but the
            // HP stays at 100 until the landing 1.2 seconds later brings it to 65.
            Assert.Equal(camera - 10.60558f, player.camraTracking.targetPosition.y, 3);
            Assert.Equal(100f, (float)player.playerHp);
            Host.Wait(1.2f);
            Assert.Equal(100 - landing, (float)player.playerHp);

            // The next three corners take the player to floor 25 and raise the HP by 30 in all, to
            // 95.
            for (int n = 2; n <= 4; n++)
            {
                Host.Touch("RotatorColider" + n, "Player");
                Host.Wait(3.2f);
            }
            Assert.Equal(25, (int)player.myfloor_int);
            Assert.Equal(100 - landing + 30, (float)player.playerHp);
            Host.Touch("Player", "FailWall1");
            Host.Wait(0.1f);
            // FailWall1 costs another landing, 95 - 35 = 60, drops four floors from 25 to 21,
            // shows stage1 again, hides stage5, and moves the camera to y 3.67.
            Assert.Equal(100 - 2 * landing + 30, (float)player.playerHp);
            Assert.Equal(21, (int)player.myfloor_int);
            Assert.Equal("(21" + Menu(87) + ")", player.stage_Quest_Achivement.item.setting_floor_current.text);
            Assert.True(Named("stage1").activeSelf);
            Assert.False(Named("stage5").activeSelf);
            Assert.Equal(3.67f, player.camraTracking.transform.position.y, 3);
            Assert.Equal(5, (int)player.myFloor);

            // The very bottom sets the HP text to 0 at once; 2.5 seconds later the death camera
            // has zoomed to size 2.86 and the UI canvas is shown.
            Host.Touch("Player", "VeryBottomFailWall");
            Assert.Equal("0 / 100", player.ui.hp.text);
            Host.Wait(2.5f);
            Assert.Equal(2.86f, player.deathCam.cam.orthographicSize);
            Assert.True(player.ui.canvas.gameObject.activeSelf);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void PoisonDrainsHpWithThePoisonedLookAndIsCounted()
        {
            NewPlayer();
            Player player = Load(7);
            // On stage 7 the damage is 24, so each poison tick is CeilToInt(24 * 0.3) =
            // CeilToInt(7.2) = 8.
            int tick = Mathf.CeilToInt((5 + 3 * 7 - 4 + 2) * 0.3f);
            ChageHpColor bar = Find<ChageHpColor>();
            Assert.Same(bar.normalImage, bar.hpImage.sprite);
            Host.Touch("Player", "PoisonZone");
            Host.Wait(0.1f);
            Assert.True(player.deathCam.PoisonImage.activeSelf);
            Assert.Same(bar.poisonImage, bar.hpImage.sprite);
            // Poison_Count goes up as soon as the player enters the zone, before any HP is lost.
            Assert.Equal("1", N("Quest_Achievements", "Poison_Count"));
            Host.Wait(1.5f);
            // One tick has landed by 1.6 seconds, leaving 92 HP, and two by 3.1 seconds, leaving
            // 84. By 4.2 seconds the poison image is gone and the bar's sprite is back to normal.
            Assert.Equal(100 - tick, (float)player.playerHp);
            Host.Wait(1.5f);
            Assert.Equal(100 - 2 * tick, (float)player.playerHp);
            Host.Wait(1.1f);
            Assert.False(player.deathCam.PoisonImage.activeSelf);
            Assert.Same(bar.normalImage, bar.hpImage.sprite);

            // The side zone counts as a second poisoning, raising the count to 2.
            Host.Touch("Player", "SidePoisonZone");
            Host.Wait(0.1f);
            Assert.Equal("2", N("Quest_Achievements", "Poison_Count"));
        }

        [Fact]
        public void ABirdFliesOffOnceAndIsCounted()
        {
            NewPlayer();
            Load(1);
            GameObject bird = Named("Bird");
            // Within 3.5 seconds of the touch, the bird has flown off and is deactivated, and
            // Bird_Count is 1.
            Host.Touch("Player", "Bird");
            Host.Wait(3.5f);
            Assert.False(bird.activeSelf);
            Assert.Equal("1", N("Quest_Achievements", "Bird_Count"));
            Assert.Empty(Engine.Errors);
        }
    }
}
