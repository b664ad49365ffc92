/*
 * Plays this object's audio clip when "PlayAudio_click" or "PlayAudio_click_high" arrives, setting
 * pitch 2.1 or 2.65 first, so one clip yields two sounds.
 */
using UnityEngine;

public class PlaySoundfileClick : MonoBehaviour {
	
	void Start () {
		
	}
	
	void Awake () {
		NotificationCenter.DefaultCenter().AddObserver(this, "PlayAudio_click");
		NotificationCenter.DefaultCenter().AddObserver(this, "PlayAudio_click_high");
	}
	
	void PlayAudio_click (Notification msg) {
		Debug.Log("Play");
		audio.pitch = 2.1f;
		audio.Play();
	}
	
	void PlayAudio_click_high (Notification msg) {
		Debug.Log("Play");
		audio.pitch = 2.65f;
		audio.Play();
	}
	
	void Update () {
		
	}
}
