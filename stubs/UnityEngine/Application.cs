// Stand-in for UnityEngine.Application: the data folder (env UNITY_DATA_DIR, default <repo root>/.data), the repo root, network state.
using System;
using System.IO;
using System.Net.NetworkInformation;

namespace UnityEngine
{
    public static class Application
    {
        public static string persistentDataPath { get { return Environment.GetEnvironmentVariable("UNITY_DATA_DIR") ?? Path.Combine(RepoRoot, ".data"); } }
        public static string dataPath { get { return RepoRoot; } }

        public static NetworkReachability internetReachability
        {
            get { return NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
        }

        static string repoRoot;

        // The folder that holds Game.csproj, walking up from the current directory, then from the app's base directory.
        internal static string RepoRoot
        {
            get
            {
                if (repoRoot != null) return repoRoot;
                foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
                    for (DirectoryInfo d = new DirectoryInfo(start); d != null && repoRoot == null; d = d.Parent)
                        if (File.Exists(Path.Combine(d.FullName, "Game.csproj"))) repoRoot = d.FullName;
                return repoRoot ?? (repoRoot = Directory.GetCurrentDirectory());
            }
        }
    }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }
}
