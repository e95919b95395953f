// Stand-in for the Everyplay gameplay video sharing SDK: a plain local service, not rebuilt; its sharing screen uploads a video and closes at once.
using UnityEngine;

public static class Everyplay
{
	public delegate void UploadDidStartDelegate(int videoId);
	public delegate void WasClosedDelegate();
	public static event UploadDidStartDelegate UploadDidStart;
	public static event WasClosedDelegate WasClosed;

	static int videoCount;

	public static void ShowSharingModal()
	{
		videoCount++;
		Debug.Log("Everyplay uploads video " + videoCount);
		if (UploadDidStart != null) UploadDidStart(videoCount);
		Debug.Log("Everyplay sharing closed");
		if (WasClosed != null) WasClosed();
	}
}
