using UnityEngine;

public class CameraSwitch : MonoBehaviour {

	public Camera mainCam;
	public Camera flyArroundCam;
	
	// Use this for initialization
	void Start () {
		flyArroundCam.camera.active = true;
	}
	
	// Update is called once per frame
	void Update () {
		// Held keys are polled each frame; Q selects the main camera and W the fly-around camera.
		if(Input.GetKey(KeyCode.Q)){
			mainCam.camera.active = true;
			flyArroundCam.camera.active = false;
		}
		if(Input.GetKey(KeyCode.W)){
			mainCam.camera.active = false;
			flyArroundCam.camera.active = true;
		}
	}
}
