using Play;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>Each test starts a fresh run of the game, as the start does.</summary>
    public abstract class GameTest
    {
        protected GameTest()
        {
            Host.Reset();
        }

        /// <summary>A menu row in the player's language.</summary>
        protected static string Menu(int row)
        {
            return GameManager.gameManager.menu[row][GameManager.gameManager.nation].ToString();
        }

        /// <summary>A new player signs up as a guest on the Intro and chooses a nickname (the prologue is then asked for).</summary>
        protected static void SignUp(string nickname = "Tester1")
        {
            Host.Start();
            Host.Wait(5);
            Host.Tap("Intro.CustomLogin");
            Host.Type("Intro.nickNameText", nickname);
            Host.Tap("Intro.Nick");
            Host.Tap("Intro.NickNameSet");
        }

        protected static T Find<T>() where T : Component
        {
            return Host.Find<T>();
        }
    }
}
