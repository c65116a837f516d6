// The start: loads the first scene (or the one named; "offline" after it starts with the connection
// lost) and passes on the player's input, a command a line from stdin (see README).
using System;

namespace Play
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Host.Reset();
            if (args.Length > 1 && args[1] == "offline") Host.Run("network off");
            Host.Start(args.Length > 0 ? args[0] : "Intro");
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                try { Host.Run(line); }
                catch (ArgumentException e) { Console.WriteLine(e.Message); }
            }
        }
    }
}
