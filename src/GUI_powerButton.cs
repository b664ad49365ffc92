/*
 * Each click toggles the mode between Off and IgnitionOn, then posts "ActiveContent" with
 * Temperature before posting "Klemme15" with the new mode.
 */
using UnityEngine;

public class GUI_powerButton : MonoBehaviour {
	
	public CarMode klemme15;
	
	public enum Trigger
	{
		OnClick,
		OnMouseOver,
		OnMouseOut,
		OnPress,
		OnRelease
	}
	
	public Trigger trigger;	// Do soll der "Trigger" ausgelöst werden?
	
	
	void OnClick () {
		// Any mode other than Off, including EngineOn, switches back to Off.
		if (klemme15 == CarMode.Off) {
			klemme15 = CarMode.IgnitionOn;
		}
		else {
			klemme15 = CarMode.Off;
		}
		
		NotificationCenter.DefaultCenter().PostNotification(this, "ActiveContent", LedName.Temperature);
		NotificationCenter.DefaultCenter().PostNotification(this, "Klemme15", klemme15);
		
	}
}
