// Stand-in for the game server's SDK (BackEnd): the in-process server's state (accounts, rows, logs) and the operator's console data.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using LitJson;

namespace BackEnd
{
    internal sealed class Account
    {
        public string GamerInDate;
        public string CustomId;
        public string Password;
        public string GoogleToken;
        public string Nickname;
        public readonly Dictionary<string, List<JsonData>> Tables = new Dictionary<string, List<JsonData>>();
        public readonly HashSet<string> UsedCoupons = new HashSet<string>();

        public List<JsonData> Rows(string table)
        {
            List<JsonData> rows;
            if (!Tables.TryGetValue(table, out rows))
            {
                rows = new List<JsonData>();
                Tables[table] = rows;
            }
            return rows;
        }

        public JsonData Row(string table, string inDate)
        {
            return Rows(table).FirstOrDefault(row => row["inDate"]["S"].ToString() == inDate);
        }
    }

    internal sealed class CouponCode
    {
        public string Code;
        public string Uuid;
        public DateTime ExpiresUtc;
    }

    internal sealed class RankBoard
    {
        public string Uuid;
        public string Table;
        public string Column;
        public bool Descending;
        public string NoRecord;
    }

    internal static class Server
    {
        public static readonly List<Account> Accounts = new List<Account>();
        public static readonly List<BackendConsole.Log> Logs = new List<BackendConsole.Log>();
        public static readonly HashSet<string> DeviceTokens = new HashSet<string>();
        public static readonly List<CouponCode> Coupons = new List<CouponCode>();
        public static readonly List<RankBoard> Boards = new List<RankBoard>();
        /// <summary>Each phone's stored login (by device id), as the token login finds it.</summary>
        public static readonly Dictionary<string, Account> Tokens = new Dictionary<string, Account>();
        public static Account Current;
        public static bool Initialized;
        public static bool ConnectionLost;
        public static TimeSpan TimeOffset;
        public static string Version;
        public static int ServerStatus;
        public static int VersionType;
        public static string TempNotice;
        public static string NoticeContent;
        private static DateTime lastInDate;

        static Server()
        {
            Reset();
        }

        public static void Reset()
        {
            Accounts.Clear();
            Logs.Clear();
            DeviceTokens.Clear();
            Tokens.Clear();
            Current = null;
            Initialized = false;
            ConnectionLost = false;
            TimeOffset = TimeSpan.Zero;
            lastInDate = DateTime.MinValue;
            LoadConsole();
        }

        private static void LoadConsole()
        {
            // The stub rebuilds all of its server data from a console.json file next to the
            // program on each Reset, whereas the real service keeps this data on its own remote
            // server.
            JsonData console = JsonMapper.ToObject(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "BackEnd", "console.json")));
            Version = console["version"].ToString();
            ServerStatus = (int)console["serverStatus"];
            VersionType = (int)console["versionType"];
            TempNotice = console["tempNotice"].ToString();
            NoticeContent = console["noticeContent"].ToString();
            Coupons.Clear();
            JsonData coupons = console["coupons"];
            for (int i = 0; i < coupons.Count; i++)
                SetCoupon(coupons[i]["code"].ToString(), coupons[i]["uuid"].ToString(), ParseUtc(coupons[i]["expires"].ToString()));
            Boards.Clear();
            JsonData boards = console["rankBoards"];
            for (int i = 0; i < boards.Count; i++)
            {
                JsonData board = boards[i];
                Boards.Add(new RankBoard
                {
                    Uuid = board["uuid"].ToString(),
                    Table = board["table"].ToString(),
                    Column = board["column"].ToString(),
                    Descending = board["order"].ToString() == "descending",
                    NoRecord = board.ContainsKey("noRecord") ? board["noRecord"].ToString() : null
                });
            }
            LoadPlayers(console["players"]);
        }

        // The players already on the server: each gets the rows a sign-up stores, with its own columns (and map keys) over them.
        private static void LoadPlayers(JsonData players)
        {
            JsonData signUp = players["signUp"], accounts = players["accounts"];
            for (int i = 0; i < accounts.Count; i++)
            {
                Account account = NewAccount();
                account.Nickname = accounts[i]["nickname"].ToString();
                foreach (string table in signUp.Keys)
                {
                    JsonData row = Copy(signUp[table]), own = accounts[i][table];
                    foreach (string column in own.Keys)
                        if (own[column].IsObject)
                            foreach (string key in own[column].Keys)
                                row[column][key] = own[column][key];
                        else
                            row[column] = own[column];
                    JsonData values = NewObject();
                    foreach (string column in row.Keys)
                        values[column] = Typed(row[column]);
                    Insert(account, table, values);
                }
            }
        }

        // A plain value of the console as the server stores it: a map (M) or a number (N).
        private static JsonData Typed(JsonData plain)
        {
            if (!plain.IsObject)
                return Typed("N", Number(plain.IsDouble ? (double)plain : (int)plain));
            JsonData map = NewObject();
            foreach (string key in plain.Keys)
                map[key] = Typed(plain[key]);
            return Typed("M", map);
        }

        public static void SetCoupon(string code, string uuid, DateTime expiresUtc)
        {
            Coupons.RemoveAll(coupon => coupon.Code == code);
            Coupons.Add(new CouponCode { Code = code, Uuid = uuid, ExpiresUtc = expiresUtc });
        }

        public static DateTime Now
        {
            // Server time in this stub is the local UTC clock shifted by the console offset,
            // whereas the real service takes its time from its server.
            get { return DateTime.UtcNow + TimeOffset; }
        }

        public static string Iso(DateTime utc)
        {
            return utc.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'", CultureInfo.InvariantCulture);
        }

        private static DateTime ParseUtc(string text)
        {
            return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal);
        }

        public static string NewInDate()
        {
            DateTime now = Now;
            now = new DateTime(now.Ticks - now.Ticks % TimeSpan.TicksPerMillisecond, DateTimeKind.Utc);
            if (now <= lastInDate)
                now = lastInDate.AddMilliseconds(1);
            lastInDate = now;
            return Iso(now);
        }

        public static string Number(double value)
        {
            if (Math.Floor(value) == value && Math.Abs(value) < 1e15)
                return ((long)value).ToString(CultureInfo.InvariantCulture);
            return value.ToString("R", CultureInfo.InvariantCulture);
        }

        public static JsonData NewObject()
        {
            JsonData json = new JsonData();
            json.SetJsonType(JsonType.Object);
            return json;
        }

        public static JsonData NewArray(IEnumerable<JsonData> items)
        {
            JsonData json = new JsonData();
            json.SetJsonType(JsonType.Array);
            foreach (JsonData item in items)
                json.Add(item);
            return json;
        }

        public static JsonData Copy(JsonData json)
        {
            return JsonMapper.ToObject(json.ToJson());
        }

        public static Account NewAccount()
        {
            Account account = new Account { GamerInDate = NewInDate() };
            Accounts.Add(account);
            return account;
        }

        public static void LogIn(Account account)
        {
            Current = account;
            Tokens[UnityEngine.SystemInfo.deviceUniqueIdentifier] = account;
        }

        public static JsonData Insert(Account account, string table, JsonData values)
        {
            JsonData row = NewObject();
            row["inDate"] = Typed("S", NewInDate());
            foreach (string column in values.Keys)
                row[column] = values[column];
            account.Rows(table).Add(row);
            return row;
        }

        public static Account ByGamerInDate(string gamerInDate)
        {
            return Accounts.FirstOrDefault(account => account.GamerInDate == gamerInDate);
        }

        public static BackendReturnObject Answer(bool needsLogin, Func<Account, BackendReturnObject> body)
        {
            // Each call is answered at once inside this process, whereas the real SDK sends it
            // over the network; here a failure comes only from the ConnectionLost flag or from a
            // missing login.
            if (ConnectionLost)
                return Fail("503", "connection lost");
            if (needsLogin && Current == null)
                return Fail("401", "not logged in");
            return body(Current);
        }

        public static BackendReturnObject Ok(JsonData value, string statusCode = "200")
        {
            return new BackendReturnObject(statusCode, true, value);
        }

        public static BackendReturnObject Ok()
        {
            return Ok(NewObject());
        }

        public static BackendReturnObject Fail(string statusCode, string message)
        {
            JsonData value = NewObject();
            value["message"] = message;
            return new BackendReturnObject(statusCode, false, value);
        }

        public static JsonData RowsValue(IEnumerable<JsonData> rows)
        {
            JsonData value = NewObject();
            value["rows"] = NewArray(rows.Select(Copy));
            return value;
        }

        public static List<KeyValuePair<Account, JsonData>> Ranking(RankBoard board)
        {
            List<KeyValuePair<Account, string>> scores = new List<KeyValuePair<Account, string>>();
            foreach (Account account in Accounts)
            {
                JsonData row = account.Nickname == null ? null : account.Rows(board.Table).FirstOrDefault();
                if (row == null || !row.ContainsKey(board.Column) || !row[board.Column].ContainsKey("N"))
                    continue;
                string score = row[board.Column]["N"].ToString();
                if (board.NoRecord == null || Parse(score) != Parse(board.NoRecord))
                    scores.Add(new KeyValuePair<Account, string>(account, score));
            }
            IEnumerable<KeyValuePair<Account, string>> ordered = board.Descending
                ? scores.OrderByDescending(score => Parse(score.Value))
                : scores.OrderBy(score => Parse(score.Value));
            List<KeyValuePair<Account, JsonData>> ranking = new List<KeyValuePair<Account, JsonData>>();
            foreach (KeyValuePair<Account, string> score in ordered)
            {
                JsonData row = NewObject();
                row["nickname"] = Typed("S", score.Key.Nickname);
                row["rank"] = Typed("N", (ranking.Count + 1).ToString(CultureInfo.InvariantCulture));
                row["score"] = Typed("N", score.Value);
                ranking.Add(new KeyValuePair<Account, JsonData>(score.Key, row));
            }
            return ranking;
        }

        public static JsonData Typed(string type, JsonData value)
        {
            JsonData typed = new JsonData();
            typed[type] = value;
            return typed;
        }

        private static double Parse(string number)
        {
            return double.Parse(number, CultureInfo.InvariantCulture);
        }
    }
}
