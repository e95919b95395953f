using UnityEngine;
using UnityEngine.UI;

public class CanvasManager : MonoBehaviour {
	public Text debugField;
	private void AddLog(string st){
		debugField.text += st + "\n";
	}

	public void pauseGame(){
		AddLog ("PAUSE");
		// A timeScale of 0 stops physics and scaled time, but Update still runs, so input handling
		// still works.
		Time.timeScale = 0;
	}

	public void resumeGame(){
		AddLog ("RESUME");
		Time.timeScale = 1;
	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
