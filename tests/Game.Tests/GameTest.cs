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

        protected static T Find<T>() where T : Component
        {
            return Host.Find<T>();
        }
    }
}
