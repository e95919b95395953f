// Stand-in for the MediaPlayerCtrl video player plug-in: no decoding; it "plays" its file for five seconds of scaled time, then raises OnEnd once.
using UnityEngine;

public class MediaPlayerCtrl : MonoBehaviour
{
	public delegate void VideoEnd();
	public event VideoEnd OnEnd;

	public string m_strFileName;
	const float videoLength = 5;
	float playTime;
	bool playing;

	void Start()
	{
		if (string.IsNullOrEmpty(m_strFileName)) return;
		Debug.Log("MediaPlayerCtrl plays " + m_strFileName);
		playing = true;
	}

	void Update()
	{
		if (!playing) return;
		playTime += Time.deltaTime;
		if (playTime >= videoLength)
		{
			playing = false;
			Debug.Log("MediaPlayerCtrl end " + m_strFileName);
			if (OnEnd != null) OnEnd();
		}
	}
}
