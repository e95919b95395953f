// Stand-in for the Facebook SDK for Unity (sign-in, app events, link sharing): a plain local service, not rebuilt; it answers at once and logs what it is asked.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
	public delegate void InitDelegate();
	public delegate void HideUnityDelegate(bool isUnityShown);
	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	public interface IResult { }
	public interface ILoginResult : IResult { }
	public interface IShareResult : IResult { }

	class Result : ILoginResult, IShareResult { }

	public static class AppEventName
	{
		public const string ActivatedApp = "fb_mobile_activate_app";
	}

	public static class FB
	{
		public static bool IsInitialized { get; private set; }
		public static bool IsLoggedIn { get; private set; }

		public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null)
		{
			IsInitialized = true;
			Debug.Log("FB Init");
			if (onInitComplete != null) onInitComplete();
		}

		public static void ActivateApp()
		{
			Debug.Log("FB ActivateApp");
		}

		public static void LogAppEvent(string logEvent)
		{
			Debug.Log("FB LogAppEvent " + logEvent);
		}

		public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
		{
			// Login succeeds at once with no dialog, and the result carries no token, error or
			// cancel flag; the Facebook SDK asks the user, who can cancel.
			IsLoggedIn = true;
			Debug.Log("FB LogIn " + string.Join(",", permissions ?? new string[0]));
			if (callback != null) callback(new Result());
		}

		public static void LogOut()
		{
			IsLoggedIn = false;
			Debug.Log("FB LogOut");
		}

		public static void ShareLink(Uri contentURL = null, string contentTitle = "", string contentDescription = "", Uri photoURL = null, FacebookDelegate<IShareResult> callback = null)
		{
			Debug.Log("FB ShareLink " + contentURL);
			if (callback != null) callback(new Result());
		}
	}
}
