// Stand-in for the game server's SDK (BackEnd): the operator's console for tests and the start (reset, time, failures, notices, coupons, logs).
using System;
using System.Collections.Generic;
using LitJson;

namespace BackEnd
{
    public static class BackendConsole
    {
        public sealed class Log
        {
            public string LogType { get; private set; }
            public string GamerInDate { get; private set; }
            public JsonData Values { get; private set; }

            internal Log(string logType, string gamerInDate, JsonData values)
            {
                LogType = logType;
                GamerInDate = gamerInDate;
                Values = values;
            }
        }

        public static void Reset()
        {
            Server.Reset();
        }

        public static TimeSpan ServerTimeOffset
        {
            get { return Server.TimeOffset; }
            set { Server.TimeOffset = value; }
        }

        /// <summary>0 online, 1 offline, 2 under maintenance.</summary>
        public static int ServerStatus
        {
            get { return Server.ServerStatus; }
            set { Server.ServerStatus = value; }
        }

        /// <summary>The latest version's update: 1 optional, 2 forced.</summary>
        public static int VersionType
        {
            get { return Server.VersionType; }
            set { Server.VersionType = value; }
        }

        public static bool ConnectionLost
        {
            get { return Server.ConnectionLost; }
            set { Server.ConnectionLost = value; }
        }

        public static string TempNotice
        {
            get { return Server.TempNotice; }
            set { Server.TempNotice = value; }
        }

        public static string NoticeContent
        {
            get { return Server.NoticeContent; }
            set { Server.NoticeContent = value; }
        }

        public static void ClearCoupons()
        {
            Server.Coupons.Clear();
        }

        public static void SetCoupon(string code, string uuid, DateTime expiresUtc)
        {
            Server.SetCoupon(code, uuid, expiresUtc);
        }

        public static IReadOnlyList<Log> Logs
        {
            get { return Server.Logs; }
        }

        public static IReadOnlyCollection<string> DeviceTokens
        {
            get { return Server.DeviceTokens; }
        }
    }
}
