using UnityEngine;

public class Control_WeatherVisibility : MonoBehaviour {
	
	public WeatherCondition currentWeather;

	void Awake () {
		NotificationCenter.DefaultCenter().AddObserver(this,"Weather");
		renderer.enabled = false;
	}
	
	void Weather (Notification msg) {
		WeatherCondition learnedWeather = (WeatherCondition)msg.data;
		// Visible only while the announced weather equals this object's condition.
		renderer.enabled = learnedWeather == currentWeather;
	}
}
