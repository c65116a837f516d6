// Stand-in for the mobile sharing plugin (EasyMobile): the share sheet is printed and recorded.
using System;
using System.Collections.Generic;

namespace EasyMobile
{
    public static class Sharing
    {
        /// <summary>Host side: what was shared, as (screenshot file, message).</summary>
        public static readonly List<Tuple<string, string>> Shared = new List<Tuple<string, string>>();

        public static void ShareScreenshot(string filename, string message, string subject)
        {
            Shared.Add(Tuple.Create(filename, message));
            Console.WriteLine("[share " + filename + ".png: " + message + "]");
        }
    }
}
