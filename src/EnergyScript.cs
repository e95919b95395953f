/*
 * Energy bar behind a static Instance. FillUp adds to the slider and plays a sound, and
 * InfiniteSetActive swaps the chery icon for the infinite one.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Slider),typeof(AudioSource))]
public class EnergyScript : MonoBehaviour {

    AudioSource audioSource;
    public static EnergyScript Instance;
    public Slider slider;
    public bool move;
    public bool taken;
    public GameObject chery;
    public GameObject infinite;
	// Use this for initialization

    void Awake()
    {
        Instance = this;
      
    }

	void Start ()
    {
        taken = false;
        audioSource = GetComponent<AudioSource>();
        
        // This replaces any slider assigned in the inspector with the one on this object.
        slider = GetComponent<Slider>();
	}
	
    public void InfiniteSetActive(bool value)
    {
        infinite.SetActive(value);
        chery.SetActive(!value);
    }
    public void FillUp(float value)
    {
        // The value is clamped to maxValue: with a max of 1, 0.8 + 0.5 gives 1. The sound plays
        // even when the bar is already full.
        slider.value = Mathf.Min(slider.maxValue, slider.value + value);
       audioSource.Play();
    }
}
