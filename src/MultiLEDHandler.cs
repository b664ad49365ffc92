/*
 * Lights the first N LEDs in the list with OnMaterial and the rest with OffMaterial.
 */
using UnityEngine;
using System.Collections.Generic;

public class MultiLEDHandler : MonoBehaviour {
	
	public Material OnMaterial;
	public Material OffMaterial;
	int _numberOfActiveLEDs = 0;
	public List<GameObject> LEDs = new List<GameObject>();
	
	public void ToggleLED() {
		// Steps from 0 up to the LED count and then wraps; with 3 LEDs it cycles 1, 2, 3, 0.
		_numberOfActiveLEDs ++;
		if (_numberOfActiveLEDs > LEDs.Count) {
			_numberOfActiveLEDs = 0;
		}
		SetNumberOfActiveLEDs(_numberOfActiveLEDs);
	}
	
	public void SetNumberOfActiveLEDs(int count) {
		// Counts above the LED count are ignored and the previous count is redrawn; negative
		// counts are stored and light none.
		if ( count <= LEDs.Count) {
			_numberOfActiveLEDs = count;
		}
		for (int i = 0; i < LEDs.Count; i++) {
			if (_numberOfActiveLEDs > i) {
				LEDs[i].renderer.material = OnMaterial;
			} else {
				LEDs[i].renderer.material = OffMaterial;
			}
		}
	}
}
