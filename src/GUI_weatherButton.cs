/*
 * Posts "Weather" with Sunny at start, then on each click advances a counter modulo 3 to post
 * Sunny, Rainy or Snowing in turn.
 */
using UnityEngine;

public class GUI_weatherButton : MonoBehaviour {
	
	public enum Trigger
	{
		OnClick,
		OnMouseOver,
		OnMouseOut,
		OnPress,
		OnRelease
	}
	
	public Trigger trigger;	// Do soll der "Trigger" ausgelöst werden?
	
	int currentWeatherConditioning;
	
	void Start () {
		NotificationCenter.DefaultCenter().PostNotification(this, "Weather", WeatherCondition.Sunny);
	}
	
	void OnClick () {
		// The counter starts at 0, so the first click gives 1 and posts Rainy, since Start already
		// sent Sunny; the third click wraps back to 0 and posts Sunny.
		currentWeatherConditioning = (currentWeatherConditioning + 1) % 3;
		switch (currentWeatherConditioning) {
		case 0:
			NotificationCenter.DefaultCenter().PostNotification(this, "Weather", WeatherCondition.Sunny);
			break;
		case 1:
			NotificationCenter.DefaultCenter().PostNotification(this, "Weather", WeatherCondition.Rainy);
			break;
		case 2:
			NotificationCenter.DefaultCenter().PostNotification(this, "Weather", WeatherCondition.Snowing);
			break;
		}
	}
}
