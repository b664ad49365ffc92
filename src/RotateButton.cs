using UnityEngine;

/// <summary>
/// A rotary knob: a wheel turn over it posts RotateButtonLeft or RotateButtonRight with a step of
/// +1 or -1, and the high click.
/// </summary>
public class RotateButton : MonoBehaviour {

	public bool isLeftButton;

	void OnMouseOver () {
		float wheel = Input.GetAxis("Mouse ScrollWheel");
		if (wheel == 0) {
			return;
		}
		int step = wheel > 0 ? 1 : -1;
		NotificationCenter.DefaultCenter().PostNotification(this, isLeftButton ? "RotateButtonLeft" : "RotateButtonRight", step);
		NotificationCenter.DefaultCenter().PostNotification(this, "PlayAudio_click_high", true);
	}
}
