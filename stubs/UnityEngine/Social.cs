// Stand-in for the games service behind Unity's Social API: the local player is always signed in,
// the best score per board and the unlocked achievements are kept in memory, and each is printed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class LocalUser
    {
        public bool authenticated { get; private set; }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback(true);
        }
    }

    public static class Social
    {
        static readonly Dictionary<string, long> best = new Dictionary<string, long>();
        static readonly HashSet<string> unlocked = new HashSet<string>();

        public static LocalUser localUser { get; private set; } = new LocalUser();

        internal static void Reset()
        {
            best.Clear();
            unlocked.Clear();
            localUser = new LocalUser();
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!localUser.authenticated)
            {
                callback(false);
                return;
            }
            if (!best.TryGetValue(board, out long old) || score > old)
                best[board] = score;
            Debug.Log("Games service: score " + score + " posted to " + board + ", best " + best[board]);
            callback(true);
        }

        /// <summary>Progress of 100 unlocks the achievement; it is printed the first time only.</summary>
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (!localUser.authenticated)
            {
                callback(false);
                return;
            }
            if (progress >= 100 && unlocked.Add(achievementID))
                Debug.Log("Games service: achievement " + achievementID + " unlocked");
            callback(true);
        }
    }
}
