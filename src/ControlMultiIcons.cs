/*
 * Shows one child icon out of a set, chosen by a value from an int array received by notification,
 * and animates its color, scale and position. Awake subscribes to six notifications and collects
 * the children into a list. The handlers set targets and flags (startFading, changeSize,
 * changePos). FixedUpdate then steps each flagged animation every tick until a threshold clears
 * its flag. checkVisibility hides every child, enables the one that getCurrentValue picks and
 * posts "ShowSeperator" to show or hide a separator.
 */
using UnityEngine;
using System.Collections.Generic;

public class ControlMultiIcons : MonoBehaviour {
	
	/// <summary>
	/// Target color that animateColor lerps every child material toward; set by AC_off and
	/// Klemme15.
	/// </summary>
	private Color colorLabel_target;
	/// <summary>
	/// Fan values only trigger checkVisibility while this is IgnitionOn or EngineOn.
	/// </summary>
	private CarMode klemme15;
	public bool displaysDriverValue;
	
	public LedName currentFunction;
	private LedName sendedActiveContent;
	
	/// <summary>
	/// Set by DualValue; in checkVisibility it decides whether an instance that is not the driver
	/// one may show an icon.
	/// </summary>
	private bool dualActivated;
	
	/// <summary>
	/// Filled in child order in Awake, so a content value of i selects the i-th child.
	/// </summary>
	public List<GameObject> multicIcon_GameObjects;
	
	public Material MaterialOn;
	public Material MaterialOff;
	
	private int length;
	
	private bool startFading;
	
	/// <summary>
	/// Index 0 holds the driver-side value and index 1 the other side's value; the entry read
	/// becomes a child index in checkVisibility.
	/// </summary>
	public int[] multiIcon_contentValue;
	
	// Scale;
	private bool changeSize;
	private Vector3 multiIcon_changeSizeTarget;
	private Vector3 multiIcon_changeSizeEnlarged;
	private Vector3 multiIcon_changeSizeOriginal;
	
	// PosChange;
	public bool isMovable;
	public bool editPos;
	public Vector3 multiIcon_addPos;
	private bool changePos;
	private Vector3 multiIcon_originPos;
	public Vector3 multiIcon_targetPos;
	
	/// <summary>
	/// Threshold in degrees: position animation stops once the angle falls below it.
	/// </summary>
	private float deltaAngle;
	private float angle;
	
	public bool enableRenderer;
	
	
	
	void Awake () {
		// Child count is read once here, so children added later are not collected.
		length = transform.childCount;
		dualActivated = false;
		startFading = false;
		changeSize = false;
		changePos = false;
		deltaAngle = 0.075f;
		klemme15 = CarMode.Off;
		NotificationCenter.DefaultCenter().AddObserver(this,"FanDirectionValue");
		NotificationCenter.DefaultCenter().AddObserver(this,"FanStrengthValue");
		NotificationCenter.DefaultCenter().AddObserver(this,"Klemme15");
		NotificationCenter.DefaultCenter().AddObserver(this,"DualValue");
		NotificationCenter.DefaultCenter().AddObserver(this,"AC_off");
		NotificationCenter.DefaultCenter().AddObserver(this,"ActiveContent");
		multiIcon_changeSizeOriginal = transform.localScale;
		multiIcon_changeSizeTarget = multiIcon_changeSizeOriginal;
		// Example: an original scale of (1,1,1) gives an enlarged scale of (1.5,1.5,1.5).
		multiIcon_changeSizeEnlarged = multiIcon_changeSizeOriginal * 1.5f;
		// World position at Awake is the rest position; DualValue and editPos offset from it by
		// multiIcon_addPos.
		multiIcon_originPos = transform.position;
		multiIcon_targetPos = multiIcon_originPos;
		// Icons start hidden; only animateColor sets enableRenderer to true.
		enableRenderer = false;
		createGameObjectList();
		initChilds();
	}
	
	void createGameObjectList() {
		for (int i = 0; i < length; i++) {
			GameObject go = transform.GetChild(i).gameObject;
			multicIcon_GameObjects.Add(go);
		}
	}
	
	void initChilds() {
		foreach (GameObject go in multicIcon_GameObjects) {
			go.gameObject.renderer.enabled = enableRenderer;
			go.gameObject.renderer.material.color = MaterialOn.color;
		}
	}
	
	void AC_off(Notification msg) {
		// A true payload fades the icons to the off color, false fades them back to the on color.
		if (((bool)msg.data) == true) {
			colorLabel_target = MaterialOff.color;
		}
		else {
			colorLabel_target = MaterialOn.color;
		}
		startFading = true;
		Debug.Log ("AC_OFF");
	}
	
	void DualValue(Notification msg) {
		dualActivated = (bool)msg.data;
		if (dualActivated == true) {
			// While dual stays true, each message toggles between the offset and the rest
			// position: the first moves to origin minus addPos, the next moves back.
			if(multiIcon_targetPos == multiIcon_originPos) {
				multiIcon_targetPos = multiIcon_originPos - multiIcon_addPos;
			}
			else {
				multiIcon_targetPos = multiIcon_originPos;
			}
		}
		else {
			multiIcon_targetPos = multiIcon_originPos;
		}
		changePos = true;
	}
	
	void Klemme15(Notification msg) {
		klemme15 = (CarMode)msg.data;
		if (klemme15 == CarMode.IgnitionOn || klemme15 == CarMode.EngineOn) {
			colorLabel_target = MaterialOn.color;
		}
		else {
			colorLabel_target = MaterialOff.color;
			// The separator is hidden as soon as the mode leaves ignition or engine on.
			NotificationCenter.DefaultCenter().PostNotification(this, "ShowSeperator", false);
		}
		startFading = true;
		// Setting changePos makes movable icons run animateDisplayContent, which also rechecks
		// visibility.
		changePos = true;
	}
	
	void ActiveContent(Notification msg) {
		sendedActiveContent = (LedName)msg.data;
		if(sendedActiveContent == currentFunction) { 
			// Repeating the same function toggles between enlarged and original size; any other
			// function resets to original.
			if(multiIcon_changeSizeTarget == multiIcon_changeSizeOriginal) {
				multiIcon_changeSizeTarget = multiIcon_changeSizeEnlarged;
			}
			else {
				multiIcon_changeSizeTarget = multiIcon_changeSizeOriginal;
			}
		}
		else {
			multiIcon_changeSizeTarget = multiIcon_changeSizeOriginal;
		}
		changeSize = true;
	}
	
	void FanStrengthValue(Notification msg) {
		if(currentFunction == LedName.FanStrength) {
			// The payload is stored only when this instance shows fan strength; otherwise it is
			// ignored.
			multiIcon_contentValue = (int[])msg.data;
			if (klemme15 == CarMode.IgnitionOn || klemme15 == CarMode.EngineOn) {
				checkVisibility();
			}
		}
	}
	
	void FanDirectionValue(Notification msg) {
		if(currentFunction == LedName.FanDirection) {
			multiIcon_contentValue = (int[])msg.data;
			if (klemme15 == CarMode.IgnitionOn || klemme15 == CarMode.EngineOn) {
				checkVisibility();
			}	
		}
	}
	
	void animateDisplayContent() {
		Debug.Log ("EditPos");
		// Each tick moves a fraction of the remaining way (deltaTime*4), so the target is
		// approached but not reached exactly.
		transform.position = Vector3.Slerp (transform.position, multiIcon_targetPos, Time.deltaTime * 4f);
		// Vector3.Angle compares the two positions as directions from the world origin; the result
		// is also read by checkVisibility to hold back the other side's icon.
		angle = Vector3.Angle (transform.position, multiIcon_targetPos);
		if(angle < deltaAngle) {
			changePos = false;
		}
		checkVisibility();
		
	}
	
	int getCurrentValue() {
		// Picks index 0 for the driver side and 1 otherwise.
		int currentValue = -1;
		if (displaysDriverValue == true) {
			currentValue = 0;
		}
		else {
			currentValue = 1;
		}
		return multiIcon_contentValue[currentValue];
	}
	
	void animateColor () {
		enableRenderer = true;
		foreach (GameObject go in multicIcon_GameObjects) {
			// Each tick covers a fraction deltaTime*5 of the remaining color gap.
			go.renderer.material.color = Color.Lerp (go.renderer.material.color, colorLabel_target, Time.deltaTime * 5f);
			// Fading in ends once a child's color matches MaterialOn.
			if(MaterialOn.color == go.renderer.material.color) {
				startFading = false;
			}
			// Fading out ends once the red channel drops below 0.42 while the target is the off
			// color, and the icons are then hidden through enableRenderer.
			if(go.renderer.material.color.r < 0.42f && colorLabel_target == MaterialOff.color) {
				Debug.Log ("Stop fadeOut");
				startFading = false;
				enableRenderer = false;
			}
			
		}
		checkVisibility();
	}
	
	void enlargeObject() {
		transform.localScale = Vector3.Slerp (transform.localScale, multiIcon_changeSizeTarget, Time.deltaTime * 6f);
		float distance = Vector3.Distance (transform.localScale, multiIcon_changeSizeTarget);
		if(distance <= 0.01) {
			changeSize = false;
		}
	}
	
	void checkVisibility() {
		foreach (GameObject go in multicIcon_GameObjects) {
			// Everything is hidden first, so at most one child is visible afterwards.
			go.renderer.enabled = false;
		}
		// In single mode only the driver instance shows an icon, and the separator is hidden.
		if (dualActivated == false) {
			NotificationCenter.DefaultCenter().PostNotification(this, "ShowSeperator", false);
			if (displaysDriverValue == true) {
				int currentValue_driver = getCurrentValue();
				multicIcon_GameObjects[currentValue_driver].renderer.enabled = enableRenderer;
			}
		}
		else {
			int currentValue_shared = getCurrentValue();
			if(displaysDriverValue == true) {
				multicIcon_GameObjects[currentValue_shared].renderer.enabled = enableRenderer;
			}
			else if (angle < deltaAngle) {
				multicIcon_GameObjects[currentValue_shared].renderer.enabled = enableRenderer;
				NotificationCenter.DefaultCenter().PostNotification(this, "ShowSeperator", true);
			}
		}
	}
	
	void FixedUpdate () {
		if (startFading == true) {
			animateColor();
		}
		if (changeSize == true) {
			enlargeObject();
		}
		if (isMovable == true) {
			if (changePos == true) {
				animateDisplayContent();
			}
			// editPos keeps pushing toward the offset position with an extra Slerp step before
			// animateDisplayContent, so the icon moves twice per tick.
			if (editPos == true) {
				multiIcon_targetPos = multiIcon_originPos - multiIcon_addPos;
				transform.position = Vector3.Slerp (transform.position, multiIcon_targetPos, Time.deltaTime * 4f);
				animateDisplayContent();
			}
		}
	}
}
