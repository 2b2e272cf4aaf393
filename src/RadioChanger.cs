/*
 * Plays radio tracks loaded by name from Resources in order, storing the current index in
 * PlayerPrefs under SelectedRadio. Awake plays the saved track if its index is in range, and each
 * click or the end of a track advances to the next one, wrapping to 0 after the last.
 */
using UnityEngine;
using System.Collections;

public class RadioChanger : MonoBehaviour {
	public string[] audios;
	
	void Awake () {
    int selectedRadio = PlayerPrefs.GetInt("SelectedRadio", 0);
    if (selectedRadio >= 0 && selectedRadio < audios.Length)
    {
      PlayerPrefs.SetInt("SelectedRadio", selectedRadio);
      StartCoroutine(LoadAudio(audios[selectedRadio]));
    }
	}
	
	IEnumerator LoadAudio(string audioFile)
	{
		audio.Stop ();
		AudioClip clip = (AudioClip)Resources.Load(audioFile, typeof(AudioClip));
		audio.clip = clip;
		audio.Play();
		yield return null;
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(!audio.isPlaying) {
      OnClick();
		}
	}
	
	void OnClick () {
    if (audios.Length == 0)
    {
      return;
    }
    int selectedRadio = PlayerPrefs.GetInt("SelectedRadio", 0);
    selectedRadio++;
    // With 3 tracks, index 2 advances to 3 and wraps to 0.
    if (selectedRadio >= audios.Length)
    {
      selectedRadio = 0;
    }

    PlayerPrefs.SetInt("SelectedRadio", selectedRadio);
    StartCoroutine(LoadAudio(audios[selectedRadio]));
	}
}
