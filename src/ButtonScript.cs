/*
 * Makes a clickable 3D panel button. Hovering tints the button or a linked object, pressing sinks
 * it slightly and plays a click, and releasing posts "PressedButton" with buttonName. All buttons
 * share one pressed flag through "ButtonIsPressed" notifications, which suppresses hover tinting
 * while any button is held. The sink and the return are eased in FixedUpdate until the button is
 * within 0.001 of its target.
 */
using UnityEngine;

public class ButtonScript : MonoBehaviour {

	/// <summary>
	/// Awake replaces this value with a position 0.02 behind the start along z; for example, a
	/// start z of 1.5 gives 1.48.
	/// </summary>
	private Vector3 posClicked = new Vector3(1.0f, 3.3f, -4.5f);
	public LedName buttonName;
	private Vector3 posUnclicked;
	private Vector3 newPosition;

	public float distance;
	public bool buttonAbleToMove;
	public bool highlightOtherGameObject = false;
	public GameObject otherGameObjectToHighlight = null;

	private bool aButtonIsPressed;
	private Color originalColor;
	private Color otherOriginalColor;
	private Color highlightColor = new Color(0.24f, 0.24f, 0.24f, 1.0f);
	private bool _changePos;

	void Awake () 
	{ 
		// Stored once so OnMouseExit can restore the colours after highlighting.
		originalColor = transform.renderer.material.color;
		if (otherGameObjectToHighlight != null)
			otherOriginalColor = otherGameObjectToHighlight.renderer.material.color;
		NotificationCenter.DefaultCenter().AddObserver(this, "ButtonIsPressed");
		aButtonIsPressed = false;
		_changePos = false;

		SaveObjectPosition();
		newPosition = posUnclicked;
	}

	private void ButtonIsPressed(Notification msg)
	{
		aButtonIsPressed = (bool)msg.data;
	}

	void SaveObjectPosition()
	{
		posUnclicked = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		posClicked = new Vector3(posUnclicked[0], posUnclicked[1], posUnclicked[2] - 0.02f);
	}

	// Use this for initialization
	void Start () {
	}
	
	void OnMouseEnter()
	{
		if(!aButtonIsPressed)
		{
			if (!highlightOtherGameObject)
			{
				renderer.material.color = highlightColor;
			}
			else
			{
				// Adds to the colour rather than replacing it, brightening each channel by 0.24;
				// OnMouseExit restores the colour stored in Awake.
				if (otherGameObjectToHighlight!=null)
					otherGameObjectToHighlight.renderer.material.color += highlightColor;
			}
		}
	}

	void OnMouseExit()
	{
		if (!highlightOtherGameObject)
		{
			renderer.material.color = originalColor;
		}
		else
		{
			if(otherGameObjectToHighlight!=null)
				otherGameObjectToHighlight.renderer.material.color = otherOriginalColor;
		}
	}

	void OnMouseDown()
	{
		NotificationCenter.DefaultCenter().PostNotification(this, "ButtonIsPressed", true);
		newPosition = posClicked;
		_changePos = true;
		if(buttonName != LedName.Temperature)
		{
			NotificationCenter.DefaultCenter().PostNotification(this, "PlayAudio_click", true);
		}
	}

	void OnMouseUp()
	{
		NotificationCenter.DefaultCenter().PostNotification(this, "ButtonIsPressed", false);
		newPosition = posUnclicked;
		// The press is reported on release, not on mouse down.
		NotificationCenter.DefaultCenter().PostNotification(this, "PressedButton", buttonName);
		_changePos = true;
	}

	void FixedUpdate()
	{
		if (_changePos==true)
		{
			moveBttn();
		}
	}

	void moveBttn()
	{
		if(buttonAbleToMove)
		{
			// Inside FixedUpdate, Time.deltaTime is the fixed step, so a 0.02 s step gives an
			// interpolation factor of 0.44 per call.
			transform.position = Vector3.Slerp(transform.position, newPosition, Time.deltaTime * 22);
		}

		distance = Vector3.Distance(transform.position, newPosition);
		if (Mathf.Abs(distance) < 0.001)
		{
			_changePos = false;
		}
	}
}
