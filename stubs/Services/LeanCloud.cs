// Stand-in for the LeanCloud storage service: user records and the leaderboard. The "server" is a
// folder of JSON files, server/ under the data folder.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using UnityEngine;

namespace LeanCloud.Storage
{
    /// <summary>The stand-in server's records, one JSON file each.</summary>
    static class Server
    {
        public static string Folder => Path.Combine(Application.persistentDataPath, "server");

        public static T Read<T>(string file) where T : new()
        {
            var path = Path.Combine(Folder, file);
            return File.Exists(path) ? JsonSerializer.Deserialize<T>(File.ReadAllText(path)) : new T();
        }

        public static void Write<T>(string file, T value)
        {
            var path = Path.Combine(Folder, file);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, JsonSerializer.Serialize(value));
        }

        /// <summary>Accounts: object id to the account's fields.</summary>
        public static Dictionary<string, Dictionary<string, string>> Users() =>
            Read<Dictionary<string, Dictionary<string, string>>>("users.json");
    }

    public class LCUser
    {
        internal Dictionary<string, string> fields = new Dictionary<string, string>();

        public string ObjectId { get; internal set; }

        public string Username => this["username"] as string;

        public object this[string key]
        {
            get => fields.TryGetValue(key, out var value) ? value : null;
            // Values are stored as their ToString text, so the getter gives back a string (or
            // null) whatever type was set, where LeanCloud's LCObject keeps each value's own type.
            set => fields[key] = value?.ToString();
        }
    }

    public class LCRanking
    {
        public LCUser User { get; internal set; }
        public double Value { get; internal set; }
        public int Rank { get; internal set; }
    }

    public class LCLeaderboard
    {
        const string BoardFile = "leaderboard.json";
        readonly string statisticName;

        LCLeaderboard(string statisticName) => this.statisticName = statisticName;

        /// <summary>Keeps the user's latest value of each statistic.</summary>
        public static Task UpdateStatistics(LCUser user, Dictionary<string, double> statistics)
        {
            if (user == null)
                throw new ArgumentNullException(nameof(user));
            var board = Server.Read<Dictionary<string, Dictionary<string, double>>>(BoardFile);
            foreach (var statistic in statistics)
            {
                if (!board.ContainsKey(statistic.Key))
                    board[statistic.Key] = new Dictionary<string, double>();
                // The latest value always overwrites the stored one, where LeanCloud applies the
                // leaderboard's update strategy (better, last or sum).
                board[statistic.Key][user.ObjectId] = statistic.Value;
            }
            Server.Write(BoardFile, board);
            return Task.CompletedTask;
        }

        public static LCLeaderboard CreateWithoutData(string statisticName) => new LCLeaderboard(statisticName);

        /// <summary>Rankings by value, highest first, after skip, at most limit; each user with the named keys.</summary>
        public Task<ReadOnlyCollection<LCRanking>> GetResults(int place, int skip, int limit, List<string> selectUserKeys)
        {
            var board = Server.Read<Dictionary<string, Dictionary<string, double>>>(BoardFile);
            var users = Server.Users();
            var values = board.TryGetValue(statisticName, out var found) ? found : new Dictionary<string, double>();
            // Always sorted highest first, even though LeanCloud leaderboards can be created with
            // ascending order.
            var rankings = values.OrderByDescending(v => v.Value).Skip(skip).Take(limit).Select((v, i) => new LCRanking
            {
                Rank = skip + i,
                Value = v.Value,
                User = new LCUser
                {
                    ObjectId = v.Key,
                    fields = (users.TryGetValue(v.Key, out var f) ? f : new Dictionary<string, string>())
                        .Where(p => selectUserKeys == null || selectUserKeys.Contains(p.Key))
                        .ToDictionary(p => p.Key, p => p.Value)
                }
            });
            return Task.FromResult(rankings.ToList().AsReadOnly());
        }
    }
}
