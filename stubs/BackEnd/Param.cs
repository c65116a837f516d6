// Stand-in for the game server's SDK (BackEnd): the columns of one write, kept as typed JSON (S, N, M, BOOL).
using System.Collections.Generic;
using System.Globalization;
using LitJson;

namespace BackEnd
{
    public class Param
    {
        internal readonly JsonData Values = Server.NewObject();

        public void Add(string key, int value)
        {
            Values[key] = Server.Typed("N", value.ToString(CultureInfo.InvariantCulture));
        }

        public void Add(string key, double value)
        {
            Values[key] = Server.Typed("N", Server.Number(value));
        }

        public void Add(string key, bool value)
        {
            Values[key] = Server.Typed("BOOL", value);
        }

        public void Add(string key, string value)
        {
            Values[key] = value == null ? Server.Typed("NULL", true) : Server.Typed("S", value);
        }

        public void Add(string key, Dictionary<string, int> value)
        {
            JsonData map = Server.NewObject();
            foreach (KeyValuePair<string, int> entry in value)
                map[entry.Key] = Server.Typed("N", entry.Value.ToString(CultureInfo.InvariantCulture));
            Values[key] = Server.Typed("M", map);
        }

        public void Add(string key, Dictionary<string, string> value)
        {
            JsonData map = Server.NewObject();
            foreach (KeyValuePair<string, string> entry in value)
                map[entry.Key] = Server.Typed("S", entry.Value);
            Values[key] = Server.Typed("M", map);
        }
    }
}
