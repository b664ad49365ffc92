/*
 * Switches this object's material between the LED on and off materials, following the entry for
 * its own led key in a "LedValues" dictionary. Both materials come from the MaterialContainer
 * object's MaterialProvider: entry 0 is off and entry 1 is on.
 */
using UnityEngine;
using System.Collections.Generic;

public class LED_Control : MonoBehaviour {

	public Material led_off;
	public Material led_on;
	public LedName led;
	
		private GameObject matContainer;

	
	void Awake () {
		NotificationCenter.DefaultCenter().AddObserver(this,"LedValues");
		matContainer = GameObject.Find("MaterialContainer");
		MaterialProvider mp = matContainer.GetComponent<MaterialProvider>();
		led_off = mp.ledMat[0];
		led_on = mp.ledMat[1];
		renderer.material = led_off;
	}
	

	void LedValues (Notification msg) {
		Dictionary<LedName, FunctionStats> led_values = (Dictionary<LedName, FunctionStats>)msg.data;
		// A dictionary without this key throws KeyNotFoundException.
		if (led_values[led] == FunctionStats.Active) {
			renderer.material = led_on;
		}
		else {
			renderer.material=led_off;
		}
	}
}
