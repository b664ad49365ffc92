/*
 * Shows or hides this object's renderer from the bool sent with "ShowSeperator"; starts hidden.
 */
using UnityEngine;

public class ControlSeperator : MonoBehaviour {

	void Awake () {
		renderer.enabled = false;
		NotificationCenter.DefaultCenter().AddObserver(this,"ShowSeperator");
	}
	

	void ShowSeperator(Notification msg){
		renderer.enabled = (bool)msg.data;
	}

	void Start () {
	
	}
	

	void Update () {
	
	}
}
