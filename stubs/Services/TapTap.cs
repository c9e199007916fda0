// Stand-in for the TapTap SDK: configuration, sign-in with accounts on the stand-in server, the
// profile, and cloud saves. Who is signed in is kept in tds_current_user beside the game's files;
// accounts and saves live under server/ in the data folder.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using LeanCloud.Storage;
using TapTap.Common;
using UnityEngine;

namespace TapTap.Common
{
    public enum RegionType
    {
        CN,
        IO
    }

    public class TapConfig
    {
        public string clientID, clientToken, serverURL;
        public RegionType regionType;

        public class Builder
        {
            readonly TapConfig config = new TapConfig();

            public Builder ClientID(string clientID)
            {
                config.clientID = clientID;
                return this;
            }

            public Builder ClientToken(string clientToken)
            {
                config.clientToken = clientToken;
                return this;
            }

            public Builder ServerURL(string serverURL)
            {
                config.serverURL = serverURL;
                return this;
            }

            public Builder RegionType(RegionType regionType)
            {
                config.regionType = regionType;
                return this;
            }

            public TapConfig ConfigBuilder() => config;
        }
    }

    public class TapException : Exception
    {
        public int code;
        public string message;

        public TapException(int code, string message) : base(message)
        {
            this.code = code;
            this.message = message;
        }
    }
}

namespace TapTap.Bootstrap
{
    public static class TapBootstrap
    {
        public static TapConfig Config { get; private set; }

        public static void Init(TapConfig config) => Config = config;
    }

    public class TDSUser : LCUser
    {
        static string CurrentFile => Path.Combine(Application.persistentDataPath, "tds_current_user");

        /// <summary>The signed-in account, or null.</summary>
        public static Task<TDSUser> GetCurrent()
        {
            if (!File.Exists(CurrentFile))
                return Task.FromResult<TDSUser>(null);
            var id = File.ReadAllText(CurrentFile);
            var users = Server.Users();
            return Task.FromResult(users.TryGetValue(id, out var fields) ? new TDSUser { ObjectId = id, fields = fields } : null);
        }

        /// <summary>Signs in a new account and makes it the current one.</summary>
        public static Task<TDSUser> LoginWithTapTap()
        {
            // Each call makes a brand-new account and makes it current, with no sign-in screen,
            // whereas the TapTap SDK shows its login and gives the same account back whenever the
            // same player signs in again.
            var id = Guid.NewGuid().ToString("N").Substring(0, 24);
            var user = new TDSUser { ObjectId = id };
            user["nickname"] = "TapTap玩家" + id.Substring(0, 6);
            user["avatar"] = "avatar/" + id + ".png";
            user["openid"] = Guid.NewGuid().ToString("N");
            user.Store();
            File.WriteAllText(CurrentFile, id);
            return Task.FromResult(user);
        }

        public static Task Logout()
        {
            File.Delete(CurrentFile);
            return Task.CompletedTask;
        }

        public Task<TDSUser> Save()
        {
            Store();
            return Task.FromResult(this);
        }

        void Store()
        {
            var users = Server.Users();
            users[ObjectId] = fields;
            Server.Write("users.json", users);
        }

        public override string ToString() => ObjectId;

        internal static TDSUser Require()
        {
            var user = GetCurrent().Result;
            if (user == null)
                throw new TapException(401, "no TapTap account is signed in");
            return user;
        }
    }

    public class TapGameFile
    {
        public string Url { get; set; }
    }

    /// <summary>A cloud save: Save copies the file at GameFilePath to the current account's folder.</summary>
    public class TapGameSave
    {
        public string Name { get; set; }
        public string Summary { get; set; }
        public DateTime ModifiedAt { get; set; }
        public double PlayedTime { get; set; }
        public int ProgressValue { get; set; }
        public string GameFilePath { get; set; }
        public TapGameFile GameFile { get; set; }

        static string IndexFile(TDSUser user) => Path.Combine("saves", user.ObjectId, "index.json");

        public Task<TapGameSave> Save()
        {
            var user = TDSUser.Require();
            var saves = Server.Read<List<TapGameSave>>(IndexFile(user));
            var stored = Path.Combine(Server.Folder, "saves", user.ObjectId, saves.Count + "_" + Name);
            Directory.CreateDirectory(Path.GetDirectoryName(stored));
            // The save file is only copied into the local server folder and GameFile.Url becomes a
            // file URI, where TapTap uploads it to its cloud and gives a web address.
            File.Copy(GameFilePath, stored, true);
            GameFile = new TapGameFile { Url = new Uri(stored).AbsoluteUri };
            saves.Add(this);
            Server.Write(IndexFile(user), saves);
            return Task.FromResult(this);
        }

        /// <summary>The current account's saves in upload order.</summary>
        public static Task<ReadOnlyCollection<TapGameSave>> GetCurrentUserGameSaves()
        {
            var user = TDSUser.Require();
            return Task.FromResult(Server.Read<List<TapGameSave>>(IndexFile(user)).AsReadOnly());
        }
    }
}

namespace TapTap.Login
{
    public class Profile
    {
        public string name, avatar, openid;

        public string ToJson() => JsonSerializer.Serialize(new Dictionary<string, string>
        {
            { "name", name }, { "avatar", avatar }, { "openid", openid }
        }, new JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping });
    }

    public static class TapLogin
    {
        /// <summary>The signed-in account's profile; TapException when nobody is signed in.</summary>
        public static Task<Profile> FetchProfile()
        {
            var user = Bootstrap.TDSUser.Require();
            return Task.FromResult(new Profile
            {
                name = user["nickname"] as string, avatar = user["avatar"] as string, openid = user["openid"] as string
            });
        }
    }
}
