/*
 * Toggles the main camera's EdgeDetectEffectNormals on each click, starting disabled; if the
 * camera lacks that component, only the flag flips.
 */
using UnityEngine;

public class GUI_sektchModeHandling : MonoBehaviour {

	private bool _sketchMode = false;

	void Start () {
		EdgeDetectEffectNormals es = Camera.main.GetComponent<EdgeDetectEffectNormals>();
		if(es != null) {
			es.enabled = _sketchMode;
		}
	}

	void OnClick () {
		_sketchMode =! _sketchMode;
		EdgeDetectEffectNormals es = Camera.main.GetComponent<EdgeDetectEffectNormals>();
		if(es != null) {
			es.enabled = _sketchMode;
		}
	}
}
