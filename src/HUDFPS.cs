using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This script shows simple FPS count.
/// Put it and the Text object to any place you want on scene.
/// </summary>

public class HUDFPS : MonoBehaviour {
	public float updateInterval = 0.5F;
	private float accum = 0; // FPS accumulated over the interval
	private int frames = 0; // Frames drawn over the interval
	private float timeleft; // Left time for current interval
	public Text text; // Text object to draw FPS on
    public Slider sld;
	
	void Start()
	{
        // Pushes the slider's starting value into the level speed before the first frame, so the
        // two agree from the start.
        onSpeedChange();
		timeleft = updateInterval;  
	}
	
	void Update()
	{
		timeleft -= Time.deltaTime;
        // Dividing timeScale by deltaTime counts game-time frames per second; with timeScale 0.5
        // at 60 real frames the counter shows 30.
        accum += Time.timeScale / Time.deltaTime;
        ++frames;
        // Interval ended - update GUI text and start new interval
        if( timeleft <= 0.0 )
        {
            // display two fractional digits (f2 format)
            float fps = accum/frames;
            string format = System.String.Format("{0:F2} FPS",fps);
            text.text = format;

            timeleft = updateInterval;
            accum = 0.0F;
            frames = 0;
        }

	}

    /// <summary>
    /// Called by the slider on every change; writes its raw value as the level speed with no
    /// clamping.
    /// </summary>
    public void onSpeedChange()
    {
        GameManager.Instance.prefs.levelSpeed = sld.value;
    }
}
