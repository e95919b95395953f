/*
 * Plays the intro video named by ParseConfiguration and loads Gameplay when it ends, or on skip
 * once the fade-in reports done.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.SceneManagement;

public class CuckooVideo : MonoBehaviour {

	public MediaPlayerCtrl mediaControll;

	public FadePostProsessing fadePostEffect;

	/// <summary>
	/// OnEnd is subscribed only while enabled, so a disabled object does not switch scenes.
	/// </summary>
	void OnEnable(){
		mediaControll.OnEnd += OnEnd;
	}

	void OnDisable(){
		mediaControll.OnEnd -= OnEnd;
	}

	void OnEnd(){
		 SceneManager.LoadScene ("Gameplay");
	}

	void Awake(){
		mediaControll.m_strFileName = ParseConfiguration.Instance.introVideoURL;
	}

	public void SkipAction(){

		StartCoroutine (Skip ());
	}

	IEnumerator Skip(){

		fadePostEffect.FadeIn();
		while (!fadePostEffect.fadeInDone) {
			yield return null;
		}
		SceneManager.LoadScene ("Gameplay");
	}

}
