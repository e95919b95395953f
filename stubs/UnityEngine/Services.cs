// Stand-in for Unity's platform services (crash reporting, the Social sign-in and achievements API): plain local services, not rebuilt; they answer success at once and log what they are asked.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        /// <summary>Every ReportProgress call, in order (not Unity's API: for the host to read).</summary>
        public static readonly List<KeyValuePair<string, double>> reports = new List<KeyValuePair<string, double>>();

        public static ILocalUser localUser { get; } = new LocalUser();

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            reports.Add(new KeyValuePair<string, double>(achievementID, progress));
            Debug.Log("Social: progress " + achievementID + " " + progress);
            if (callback != null)
                callback(true);
        }

        class LocalUser : ILocalUser
        {
            public bool authenticated { get; private set; }

            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                Debug.Log("Social: signed in");
                if (callback != null)
                    callback(true);
            }
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine.CrashLog
{
    public static class CrashReporting
    {
        public static void Init(string projectId, string version = "", string userMetadata = "")
        {
            Debug.Log("CrashReporting: Init " + projectId);
        }
    }
}

namespace UnityEngine.Rendering
{
    /// <summary>Only here so the namespace exists for the scripts' using directive.</summary>
    public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
}
