using UnityEngine;

public class GUI_camButton : MonoBehaviour {

	private CameraManager _cm;

	/// <summary>
	/// It starts at 3 so the first click gives (3+1)%3 = 1. Start has already selected camera 0, so
	/// clicks cycle 1, 2, 0.
	/// </summary>
	private int activeCam = 3;
	
	public enum Trigger
	{
		OnClick,
		OnMouseOver,
		OnMouseOut,
		OnPress,
		OnRelease
	}

	public Trigger trigger;	// Do soll der "Trigger" ausgelöst werden?

	void Start () {

		_cm  = Camera.main.GetComponent<CameraManager>();	// Hol die schnelle Camera raus
		if(_cm == null) {
			Debug.LogError("Can't find CameraManager component");
		}
		_cm.SetCamera(0);
	}


	void OnClick () {
		activeCam = (activeCam + 1) % 3;
		Debug.Log (activeCam);
		_cm.SetCamera(activeCam);
	}

}
