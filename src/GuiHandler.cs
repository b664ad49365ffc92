/*
 * Draws an immediate-mode GUI on every OnGUI call: a watermark, a box, three weather buttons,
 * three camera buttons and a Klemme15 toggle. Weather buttons post "Weather", and camera buttons
 * call CameraManager.SetCamera with 0, 1 or 2. Each group keeps bool flags for its last pick, and
 * that button is tinted orange on the next pass. GUI.color is set before every button because it
 * stays in effect for everything drawn after it.
 */
using UnityEngine;

public class GuiHandler : MonoBehaviour {
	
	public CameraManager _cm;
	
	public Texture2D watermark;
	
	public CarMode klemme15;
	
	private bool sunnyClicked;
	private bool rainyClicked;
	private bool snowyClicked;
	private bool klemme15Clicked;
	
	private bool cam01;
	private bool cam02;
	private bool cam03;
	
	void Start () {
		
		// Only logs an error when the main camera has no CameraManager; execution continues.
		_cm  = Camera.main.GetComponent<CameraManager>();	// Hol die schnelle Camera raus
		if(_cm == null) {
			Debug.LogError("Can't find CameraManager component");
		}
	}
	
	/// <summary>
	/// Awake runs before Start, so the mode is Off before the first GUI pass.
	/// </summary>
	void Awake () {
		klemme15 = CarMode.Off;
	}
	
	void OnGUI () {
		
		GUI.DrawTexture(new Rect(20,10,200,50),watermark,ScaleMode.ScaleToFit);
		
		GUI.Box (new Rect(Screen.width - 285, Screen.height - 80, 280, 75),string.Empty);
		
		if (sunnyClicked == true) {
			GUI.color = new Color(1.0f,0.33f,0);
		}
		else {
			GUI.color = Color.white;
		}
		
		// GUI.Button returns true only on the pass in which it is clicked; the flags carry the
		// selection to later passes.
		if (GUI.Button (new Rect(Screen.width - 90, Screen.height - 74, 80, 20), "sunny")) {
			NotificationCenter.DefaultCenter().PostNotification(this, "Weather", WeatherCondition.Sunny);
			sunnyClicked = true;
			snowyClicked = false;
			rainyClicked = false;
		}
		
		
		//rain
		if (rainyClicked == true) {
			GUI.color = new Color(1.0f,0.33f,0);
		}
		else {
			GUI.color = Color.white;
		}
		
		if (GUI.Button (new Rect(Screen.width - 90, Screen.height - 52, 80, 20),"rainy")) {
			NotificationCenter.DefaultCenter().PostNotification(this, "Weather", WeatherCondition.Rainy);
			sunnyClicked = false;
			snowyClicked = false;
			rainyClicked = true;
		}
		
		//snow
		if (snowyClicked == true) {
			GUI.color = new Color(1.0f,0.33f,0);
		}
		else {
			GUI.color = Color.white;
		}
		
		if (GUI.Button (new Rect(Screen.width - 90, Screen.height - 30, 80, 20),"snowy")) {
			NotificationCenter.DefaultCenter().PostNotification(this, "Weather", WeatherCondition.Snowing);
			sunnyClicked = false;
			snowyClicked = true;
			rainyClicked = false;
		}
		
		
		if (cam01 == true) {
			GUI.color = new Color(1.0f,0.33f,0);
		}
		else {
			GUI.color = Color.white;
		}
		
		if (GUI.Button (new Rect(Screen.width - 190, Screen.height - 74,90,20),"Cam Center")) {
			_cm.SetCamera(0);
			cam01 = true;
			cam02 = false;
			cam03 = false;
		}
		
		
		if (cam02 == true) {
			GUI.color = new Color(1.0f,0.33f,0);
		}
		else {
			GUI.color = Color.white;
		}
		
		if (GUI.Button (new Rect (Screen.width - 190, Screen.height - 52, 90, 20),"Cam left")){
			_cm.SetCamera(1);
			cam01 = false;
			cam02 = true;
			cam03 = false;
		}
		
		
		if (cam03 == true) {
			GUI.color = new Color(1.0f,0.33f,0);
		}
		else {
			GUI.color = Color.white;
		}
		
		if (GUI.Button (new Rect (Screen.width - 190, Screen.height - 30,90,20),"Cam right")){
			_cm.SetCamera(2);
			cam01 = false;
			cam02 = false;
			cam03 = true;			
			
		}
		
		
		if (klemme15Clicked == true) {
			GUI.color = new Color(1.0f,0.33f,0);
		}
		else {
			// The Klemme15 button uses a separate pale tint while the mode is off.
			GUI.color = new Color(1.0f,0.58f,0.58f);
		}
		
		if (GUI.Button (new Rect(Screen.width - 280, Screen.height - 30,80,20),"Klemme15")) {
			// Switching on highlights sunny and Cam Center without calling SetCamera; switching
			// off clears every highlight.
			if (klemme15 == CarMode.Off) {
				klemme15 = CarMode.IgnitionOn;
				sunnyClicked = true;
				rainyClicked = false;
				snowyClicked = false;
				cam01 = true;
				cam02 = false;
				cam03 = false;
			}
			else {
				klemme15 = CarMode.Off;
				sunnyClicked = false;
				rainyClicked = false;
				snowyClicked = false;
				cam01 = false;
				cam02 = false;
				cam03 = false;
			}
			// Toggled on every click, this flag follows the on/off state and drives the button's
			// tint.
			klemme15Clicked = !klemme15Clicked;
			// Sunny weather is posted on both transitions, followed by the new mode and then
			// Temperature as the active content.
			NotificationCenter.DefaultCenter().PostNotification(this, "Weather", WeatherCondition.Sunny);
			NotificationCenter.DefaultCenter().PostNotification(this, "Klemme15", klemme15);
			NotificationCenter.DefaultCenter().PostNotification(this, "ActiveContent", LedName.Temperature);
		}
	}
}
