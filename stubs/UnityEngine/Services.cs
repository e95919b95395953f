// Stand-in for Unity's platform services (crash reporting, the Social sign-in and achievements API): plain local services, not rebuilt; they answer success at once and log what they are asked.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        public static ILocalUser localUser { get; } = new LocalUser();

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Debug.Log("Social: progress " + achievementID + " " + progress);
            if (callback != null)
                callback(true);
        }

        class LocalUser : ILocalUser
        {
            public void Authenticate(Action<bool> callback)
            {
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
