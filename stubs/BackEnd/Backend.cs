// Stand-in for the game server's SDK (BackEnd): the calls the game makes, answered synchronously by the in-process server.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using LitJson;

namespace BackEnd
{
    public static class Backend
    {
        public static bool IsInitialized
        {
            get { return Server.Initialized; }
        }

        /// <summary>
        /// The callback always runs at once. Initialization succeeds unless Server.ConnectionLost
        /// is set.
        /// </summary>
        public static void Initialize(Action callback)
        {
            Server.Initialized = !Server.ConnectionLost;
            callback();
        }

        public static class BMember
        {
            public static BackendReturnObject CustomSignUp(string id, string password, string etc)
            {
                return Server.Answer(false, user =>
                {
                    if (string.IsNullOrEmpty(id))
                        return Server.Fail("400", "empty id");
                    if (Server.Accounts.Any(account => account.CustomId == id))
                        return Server.Fail("409", "id already signed up");
                    Account created = Server.NewAccount();
                    created.CustomId = id;
                    created.Password = password;
                    Server.LogIn(created);
                    return Server.Ok(Server.NewObject(), "201");
                });
            }

            public static BackendReturnObject CustomLogin(string id, string password, string etc)
            {
                return Server.Answer(false, user =>
                {
                    Account found = Server.Accounts.FirstOrDefault(account => account.CustomId != null && account.CustomId == id && account.Password == password);
                    if (found == null)
                        return Server.Fail("401", "bad id or password");
                    Server.LogIn(found);
                    return Server.Ok();
                });
            }

            /// <summary>
            /// The FederationType argument is ignored: every federation token is matched against
            /// GoogleToken, whereas the SDK keeps accounts of different providers apart.
            /// </summary>
            public static BackendReturnObject AuthorizeFederation(string token, FederationType type, string etc)
            {
                return Server.Answer(false, user =>
                {
                    if (string.IsNullOrEmpty(token))
                        return Server.Fail("400", "empty token");
                    Account found = Server.Accounts.FirstOrDefault(account => account.GoogleToken == token);
                    if (found != null)
                    {
                        Server.LogIn(found);
                        return Server.Ok();
                    }
                    Account created = Server.NewAccount();
                    created.GoogleToken = token;
                    Server.LogIn(created);
                    return Server.Ok(Server.NewObject(), "201");
                });
            }

            // The token stored by the last login on this phone.
            public static BackendReturnObject LoginWithTheBackendToken()
            {
                return Server.Answer(false, user =>
                {
                    Account stored;
                    if (!Server.Tokens.TryGetValue(UnityEngine.SystemInfo.deviceUniqueIdentifier, out stored))
                        return Server.Fail("401", "no stored login on this device");
                    Server.Current = stored;
                    return Server.Ok();
                });
            }

            public static void RefreshTheBackendToken(Action<BackendReturnObject> callback)
            {
                callback(Server.Answer(true, user => Server.Ok()));
            }

            /// <summary>
            /// The passed return object is ignored. The stub answers success without saving
            /// anything.
            /// </summary>
            public static BackendReturnObject SaveToken(BackendReturnObject bro)
            {
                return Server.Answer(false, user => Server.Ok());
            }

            public static BackendReturnObject Logout()
            {
                return Server.Answer(false, user =>
                {
                    Server.Tokens.Remove(UnityEngine.SystemInfo.deviceUniqueIdentifier);
                    Server.Current = null;
                    return Server.Ok();
                });
            }

            public static BackendReturnObject GetUserInfo()
            {
                // Only nickname and inDate are filled in the returned row. The SDK's user-info row
                // carries more fields.
                return Server.Answer(true, user =>
                {
                    JsonData row = Server.NewObject();
                    row["nickname"] = user.Nickname;
                    row["inDate"] = user.GamerInDate;
                    JsonData value = Server.NewObject();
                    value["row"] = row;
                    return Server.Ok(value);
                });
            }

            public static BackendReturnObject CreateNickname(bool isSplit, string nickname)
            {
                // isSplit is ignored. A nickname is rejected only when it is empty or already held
                // by an account.
                return Server.Answer(true, user =>
                {
                    if (string.IsNullOrEmpty(nickname))
                        return Server.Fail("400", "empty nickname");
                    if (Server.Accounts.Any(account => account.Nickname == nickname))
                        return Server.Fail("409", "nickname already used");
                    user.Nickname = nickname;
                    return Server.Ok();
                });
            }

            public static void CreateNickname(bool isSplit, string nickname, Action<BackendReturnObject> callback)
            {
                callback(CreateNickname(isSplit, nickname));
            }

            public static BackendReturnObject CheckUserInBackend(string token, FederationType type)
            {
                return Server.Answer(false, user =>
                {
                    if (string.IsNullOrEmpty(token))
                        return Server.Fail("400", "empty token");
                    if (Server.Accounts.Any(account => account.GoogleToken == token))
                        return Server.Ok(Server.NewObject(), "200");
                    return Server.Ok(Server.NewObject(), "204");
                });
            }

            public static BackendReturnObject ChangeCustomToFederation(string token, FederationType type)
            {
                return Server.Answer(true, user =>
                {
                    if (string.IsNullOrEmpty(token))
                        return Server.Fail("400", "empty token");
                    if (Server.Accounts.Any(account => account.GoogleToken == token))
                        return Server.Fail("409", "token already linked to an account");
                    user.GoogleToken = token;
                    return Server.Ok();
                });
            }
        }

        public static class GameInfo
        {
            public static BackendReturnObject Insert(string table, Param param)
            {
                return Server.Answer(true, user =>
                {
                    JsonData row = Server.Insert(user, table, Server.Copy(param.Values));
                    JsonData value = Server.NewObject();
                    value["inDate"] = row["inDate"]["S"].ToString();
                    return Server.Ok(value);
                });
            }

            public static BackendReturnObject Update(string table, string inDate, Param param)
            {
                return Server.Answer(true, user =>
                {
                    JsonData row = user.Row(table, inDate);
                    if (row == null)
                        return Server.Fail("404", "no such row");
                    JsonData values = Server.Copy(param.Values);
                    foreach (string column in values.Keys)
                        row[column] = values[column];
                    return Server.Ok();
                });
            }

            public static void Update(string table, string inDate, Param param, Action<BackendReturnObject> callback)
            {
                callback(Update(table, inDate, param));
            }

            public static BackendReturnObject Delete(string table, string inDate)
            {
                return Server.Answer(true, user =>
                {
                    JsonData row = user.Row(table, inDate);
                    if (row == null)
                        return Server.Fail("404", "no such row");
                    user.Rows(table).Remove(row);
                    return Server.Ok();
                });
            }

            public static BackendReturnObject GetPrivateContents(string table)
            {
                return Server.Answer(true, user => Server.Ok(Server.RowsValue(user.Rows(table))));
            }

            public static BackendReturnObject GetContentsByIndate(string table, string inDate)
            {
                return Server.Answer(true, user =>
                {
                    JsonData row = user.Row(table, inDate);
                    if (row == null)
                        return Server.Fail("404", "no such row");
                    JsonData value = Server.NewObject();
                    value["row"] = Server.NewArray(new[] { Server.Copy(row) });
                    return Server.Ok(value);
                });
            }

            public static BackendReturnObject GetPublicContentsByGamerIndate(string table, string gamerInDate)
            {
                return Server.Answer(true, user =>
                {
                    Account owner = Server.ByGamerInDate(gamerInDate);
                    if (owner == null)
                        return Server.Fail("404", "no such gamer");
                    return Server.Ok(Server.RowsValue(owner.Rows(table)));
                });
            }

            public static BackendReturnObject InsertLog(string logType, Param param)
            {
                return Server.Answer(true, user =>
                {
                    // Besides storing the log in Server.Logs, the stub prints it to the console,
                    // which the SDK does not do.
                    Server.Logs.Add(new BackendConsole.Log(logType, user.GamerInDate, Server.Copy(param.Values)));
                    // LitJSON writes non-ASCII letters as \u escapes; the console shows them as letters.
                    Console.WriteLine("[log " + logType + ": " + Regex.Replace(param.Values.ToJson(), @"\\u([0-9A-F]{4})", m => ((char)Convert.ToInt32(m.Groups[1].Value, 16)).ToString()) + "]");
                    return Server.Ok();
                });
            }

            public static void InsertLog(string logType, Param param, Action<BackendReturnObject> callback)
            {
                callback(InsertLog(logType, param));
            }
        }

        public static class Utils
        {
            public static BackendReturnObject GetServerTime()
            {
                return Server.Answer(false, user =>
                {
                    JsonData value = Server.NewObject();
                    value["utcTime"] = Server.Iso(Server.Now);
                    return Server.Ok(value);
                });
            }

            public static void GetServerTime(Action<BackendReturnObject> callback)
            {
                callback(GetServerTime());
            }

            public static BackendReturnObject GetServerStatus()
            {
                return Server.Answer(false, user =>
                {
                    JsonData value = Server.NewObject();
                    value["serverStatus"] = Server.ServerStatus;
                    return Server.Ok(value);
                });
            }

            public static void GetServerStatus(Action<BackendReturnObject> callback)
            {
                callback(GetServerStatus());
            }

            public static BackendReturnObject GetLatestVersion()
            {
                return Server.Answer(false, user =>
                {
                    JsonData value = Server.NewObject();
                    value["version"] = Server.Version;
                    value["type"] = Server.VersionType;
                    return Server.Ok(value);
                });
            }

            public static void GetLatestVersion(Action<BackendReturnObject> callback)
            {
                callback(GetLatestVersion());
            }

            public static string GetGoogleHash()
            {
                // A fixed hash stands in for the app's signing-key hash that the SDK computes. It
                // is empty while the connection is marked lost.
                return Server.ConnectionLost ? string.Empty : "StandInGoogleHash=";
            }
        }

        public static class Notice
        {
            public static BackendReturnObject NoticeList()
            {
                return Server.Answer(false, user =>
                {
                    JsonData row = Server.NewObject();
                    row["content"] = Server.Typed("S", Server.NoticeContent);
                    return Server.Ok(Server.RowsValue(new[] { row }));
                });
            }

            public static void GetTempNotice(Action<string> callback)
            {
                if (!Server.ConnectionLost)
                    callback(Server.TempNotice);
            }
        }

        public static class Rank
        {
            public static BackendReturnObject GetRankByUuid(string rankUuid)
            {
                return Server.Answer(false, user =>
                {
                    RankBoard board = Server.Boards.FirstOrDefault(b => b.Uuid == rankUuid);
                    if (board == null)
                        return Server.Fail("404", "no such rank");
                    return Server.Ok(Server.RowsValue(Server.Ranking(board).Select(entry => entry.Value)));
                });
            }

            public static BackendReturnObject GetMyRank(string rankUuid)
            {
                return Server.Answer(true, user =>
                {
                    RankBoard board = Server.Boards.FirstOrDefault(b => b.Uuid == rankUuid);
                    if (board == null)
                        return Server.Fail("404", "no such rank");
                    List<KeyValuePair<Account, JsonData>> mine = Server.Ranking(board).Where(entry => entry.Key == user).ToList();
                    if (mine.Count == 0)
                        return Server.Fail("404", "not on this rank");
                    return Server.Ok(Server.RowsValue(mine.Select(entry => entry.Value)));
                });
            }
        }

        public static class Social
        {
            public static BackendReturnObject GetGamerIndateByNickname(string nickname)
            {
                return Server.Answer(false, user =>
                {
                    Account found = Server.Accounts.FirstOrDefault(account => account.Nickname != null && account.Nickname == nickname);
                    if (found == null)
                        return Server.Fail("404", "no such nickname");
                    JsonData row = Server.NewObject();
                    row["inDate"] = Server.Typed("S", found.GamerInDate);
                    return Server.Ok(Server.RowsValue(new[] { row }));
                });
            }
        }

        public static class Coupon
        {
            public static BackendReturnObject UseCoupon(string code)
            {
                return Server.Answer(true, user =>
                {
                    CouponCode coupon = Server.Coupons.FirstOrDefault(c => c.Code == code);
                    if (coupon == null)
                        return Server.Fail("404", "no such coupon");
                    if (Server.Now > coupon.ExpiresUtc)
                        return Server.Fail("410", "coupon expired");
                    if (!user.UsedCoupons.Add(coupon.Uuid))
                        return Server.Fail("409", "coupon already used");
                    JsonData value = Server.NewObject();
                    value["uuid"] = coupon.Uuid;
                    return Server.Ok(value);
                });
            }
        }

        public static class Receipt
        {
            public static BackendReturnObject IsValidateGooglePurchase(string receipt, string receiptDescription)
            {
                return Server.Answer(false, user =>
                {
                    // The receipt is checked against TestStore instead of Google's servers, and
                    // receiptDescription is ignored.
                    if (!UnityEngine.Purchasing.TestStore.RedeemPaidReceipt(receipt))
                        return Server.Fail("400", "receipt not valid");
                    return Server.Ok();
                });
            }
        }

        public static class Android
        {
            public static BackendReturnObject PutDeviceToken()
            {
                return Server.Answer(true, user =>
                {
                    Server.DeviceTokens.Add(user.GamerInDate);
                    return Server.Ok();
                });
            }

            public static BackendReturnObject DeleteDeviceToken()
            {
                return Server.Answer(true, user =>
                {
                    Server.DeviceTokens.Remove(user.GamerInDate);
                    return Server.Ok();
                });
            }
        }
    }
}
