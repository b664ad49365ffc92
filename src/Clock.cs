/*
 * Shows the time of day as text and slides this object along local x in proportion to the elapsed
 * minutes across Line's width. It is visible only while "Klemme15" reports IgnitionOn or EngineOn
 * and hidden while "AC_off" is true; whichever notification arrives later decides.
 */
using UnityEngine;

public class Clock : MonoBehaviour {
	public GameObject Line;
	public TextMesh timeDisplay;
	
	float oldCurrentMinutesOfDay;
	float currentMinutesOfDay;
	int minute;
	int hour;

	void Awake () 
	{
		transform.renderer.enabled = false;
		timeDisplay.renderer.enabled = false;
		NotificationCenter.DefaultCenter().AddObserver(this, "Klemme15");
		NotificationCenter.DefaultCenter().AddObserver(this, "AC_off");
		// -1 never equals a real minute count, so the first Update always runs
		// calcPosTimerIndicator, which fills hour and minute before the text is built.
		oldCurrentMinutesOfDay = -1;
		currentMinutesOfDay = 0.0f;
	}

	void AC_off(Notification msg)
	{
		if((bool)msg.data)
		{	
			transform.renderer.enabled = false;
			timeDisplay.renderer.enabled = false;
		}
		else
		{
			transform.renderer.enabled = true;
			timeDisplay.renderer.enabled = true;
		}
	}

	void Klemme15(Notification msg)
	{
		CarMode mode = (CarMode)msg.data;
		if(mode == CarMode.IgnitionOn || mode == CarMode.EngineOn)
		{	
			transform.renderer.enabled = true;
			timeDisplay.renderer.enabled = true;

		}else{
			transform.renderer.enabled = false;
			timeDisplay.renderer.enabled = false;
		}
	}

	// Use this for initialization
	void Start () {
	}

	void SetTransformX(float x)
	{
		transform.localPosition = new Vector3(x, transform.localPosition.y,transform.localPosition.z);
	}
	
	void calcPosTimerIndicator()
	{
		var date = System.DateTime.Now;
		hour = date.Hour;
		minute = date.Minute;
		float minutesOfDay = 1440.0f;
		currentMinutesOfDay = hour * 60 + minute;
		float lineWidth = Line.renderer.bounds.size.x;

		float calcPos = -1.0f * lineWidth * currentMinutesOfDay / minutesOfDay;

		SetTransformX(calcPos);

		oldCurrentMinutesOfDay = currentMinutesOfDay;
	}
		

		
	// Update is called once per frame
	void Update () {
		var date = System.DateTime.Now;
		currentMinutesOfDay = date.Hour * 60 + date.Minute;

		if(oldCurrentMinutesOfDay != currentMinutesOfDay)
		{
			calcPosTimerIndicator();
		}

		// Only the minute is zero-padded, so five past nine shows as "9:05".
		if(minute >= 10)
		{
			timeDisplay.text = hour+":"+minute;
		}
		else
		{
			timeDisplay.text = hour+":0"+minute;
		}
	}
}
