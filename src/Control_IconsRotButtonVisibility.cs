/*
 * Shows this renderer only while the latest "ActiveContent" notification names currentFunction; it
 * starts hidden, and any other function hides it again.
 */
using UnityEngine;

public class Control_IconsRotButtonVisibility : MonoBehaviour {
	
	public LedName currentFunction;

	void Awake () {
		NotificationCenter.DefaultCenter().AddObserver(this,"ActiveContent");
		renderer.enabled = false;
	}
	

	void Start () {
	
	}
	
	void ActiveContent (Notification msg) {
		LedName learnedFunction = (LedName)msg.data;
		if(learnedFunction == currentFunction) {
			renderer.enabled = true;
		}
		else {
			renderer.enabled = false;
		}
	}
	

	void Update () {
	
	}
}
