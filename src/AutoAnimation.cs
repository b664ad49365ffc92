using UnityEngine;

public class AutoAnimation : MonoBehaviour {

	 	 public Animation CameraAnimation;
		private bool _isAnimating = false;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void ToggleAnimation()
	{
		// Each call flips between playing and stopping the camera animation.
		_isAnimating = !_isAnimating;
		if (_isAnimating)
			CameraAnimation.Play();
		else
		{
			CameraAnimation.Stop();
		}
	}
}
