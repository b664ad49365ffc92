/*
 * Holds the climate-control panel state and turns button and knob notifications into state changes
 * that it broadcasts back out. Button presses arrive as "PressedButton" and are acted on only
 * while the last "Klemme15" mode is IgnitionOn or EngineOn. Knob turns arrive as
 * "RotateButtonLeft" or "RotateButtonRight" and adjust fan strength, fan direction or temperature,
 * depending on which mode LED is active. LED states live in acLogicValues and the numeric settings
 * in three two-slot arrays; changes are followed by posts such as "LedValues", "Temperatures" or
 * "ActiveContent".
 */
using UnityEngine;
using System.Collections.Generic;

public class ACLogic : MonoBehaviour {

	/// <summary>
	/// Starts at Off, so button presses are ignored until a "Klemme15" notification reports
	/// IgnitionOn or EngineOn.
	/// </summary>
	private CarMode _klemme15 = CarMode.Off;

	public GameObject seatCoolerDriver;
	public GameObject seatCoolerPassenger;
	public GameObject seatHeaterDriver;
	public GameObject seatHeaterPassenger;

	/// <summary>
	/// Only the eight keys written in ResetLEDs exist, so reading any other key through the
	/// indexer, such as LedName.Temperature, throws KeyNotFoundException.
	/// </summary>
	public Dictionary<LedName, FunctionStats> acLogicValues = new Dictionary<LedName, FunctionStats>();
	
	/// <summary>
	/// Slot 0 is the left or shared zone, and slot 1 is the right zone, which knobs reach only
	/// while Dual is Active; the other two arrays use the same layout. Start overwrites any values
	/// set in the Inspector.
	/// </summary>
	public int[] fanStrengthStoredValues;
	public int[] fanDirectionStoredValues;
	private bool _showTemperature;
	public float[] temperatureStordeValues;

	// Use this for initialization
	void Start () 
	{	
		// Must come first because it creates the dictionary entries that the posts below and every
		// later handler read.
		ResetLEDs();
		temperatureStordeValues = new float[]{ 22.5f, 24 };
		fanStrengthStoredValues = new int[] {2, 5 };
		fanDirectionStoredValues = new int[] { 2, 1 };
		_showTemperature = false;
		//sending notifications to display logic or something..
		NotificationCenter.DefaultCenter().AddObserver(this, "PressedButton");
		NotificationCenter.DefaultCenter().AddObserver(this, "RotateButtonLeft");
		NotificationCenter.DefaultCenter().AddObserver(this, "RotateButtonRight");
		NotificationCenter.DefaultCenter().AddObserver(this, "Klemme15");

		NotificationCenter.DefaultCenter().PostNotification(this, "Temperatures",temperatureStordeValues);
		NotificationCenter.DefaultCenter().PostNotification(this,"FanStrengthValue", fanStrengthStoredValues);
		NotificationCenter.DefaultCenter().PostNotification(this,"FanDirectionValue", fanDirectionStoredValues);
		NotificationCenter.DefaultCenter().PostNotification(this,"LedValues",acLogicValues);
		NotificationCenter.DefaultCenter().PostNotification(this, "ShowTemperature",_showTemperature);
	}

	private void PressedButton(Notification msg)
	{
		if(_klemme15 == CarMode.IgnitionOn || _klemme15 == CarMode.EngineOn)
		{
			CheckPressedButton((LedName)msg.data);
		}
	}

	private void RotateButtonLeft(Notification msg)
	{
		// Fan strength is checked before fan direction, but the two button handlers keep at most
		// one of them Active. With neither active, the knob changes temperature. Rotation does not
		// check the ignition mode.
		if(acLogicValues[LedName.FanStrength] == FunctionStats.Active)
		{
			CalcFanstrength("fanStrengthLeft", (int)msg.data);
		} else if(acLogicValues[LedName.FanDirection] == FunctionStats.Active) {
			CalcFanDirection("fanDirectionLeft", (int)msg.data);
		}
		else
		{
			CalcTemperature("tempLeft", (int)msg.data);
			NotificationCenter.DefaultCenter().PostNotification(this, "Temperatures",temperatureStordeValues);
		}
	}
	
	private void RotateButtonRight(Notification msg)
	{
		if(acLogicValues[LedName.FanStrength] == FunctionStats.Active)
		{
			CalcFanstrength("fanStrengthRight", (int)msg.data);
		}  else if(acLogicValues[LedName.FanDirection] == FunctionStats.Active) {
			CalcFanDirection("fanDirectionRight", (int)msg.data);
		}
		else
		{
			CalcTemperature("tempRight", (int)msg.data);
			NotificationCenter.DefaultCenter().PostNotification(this, "Temperatures",temperatureStordeValues);
		}
	}
	
	/// <summary>
	/// Adds val to one zone and clamps the result to 0..5. The right knob edits slot 1 only with
	/// Dual Active; otherwise it also edits slot 0, so both knobs drive one shared value. Example:
	/// slot 0 at 4 with val 3 gives 7, which is clamped to 5.
	/// </summary>
	private void CalcFanstrength(string name, int val)
	{
		int index = -1;
		if(name == "fanStrengthLeft")
		{
			index = 0;
		}
		if (name == "fanStrengthRight")
		{
			if(acLogicValues[LedName.Dual] == FunctionStats.Active)
			{
				index = 1;
			} else if(acLogicValues[LedName.Dual] == FunctionStats.Inactive)
			{
				index = 0;
			}
		}
		fanStrengthStoredValues[index] += val;
		if (fanStrengthStoredValues[index] >= 5)
		{
			fanStrengthStoredValues[index] = 5;
		}
		if (fanStrengthStoredValues[index] <= 0)
		{
			fanStrengthStoredValues[index] = 0;
		}
		
		NotificationCenter.DefaultCenter().PostNotification(this,"FanStrengthValue", fanStrengthStoredValues);
	}
	
	/// <summary>
	/// Selects the zone the same way as CalcFanstrength but clamps to 0..6: slot 1 at 1 with val -2
	/// gives -1, which is clamped to 0.
	/// </summary>
	private void CalcFanDirection(string name, int val)
	{
		int index = -1;
		if(name == "fanDirectionLeft")
		{
			index = 0;
		}
		if (name == "fanDirectionRight")
		{
			if(acLogicValues[LedName.Dual] == FunctionStats.Active)
			{
				index = 1;
			} else if(acLogicValues[LedName.Dual] == FunctionStats.Inactive)
			{
				index = 0;
			}
		}
		
		fanDirectionStoredValues[index] += val;
		if (fanDirectionStoredValues[index] >= 6)
		{
			fanDirectionStoredValues[index] = 6;
		}
		if (fanDirectionStoredValues[index] <= 0)
		{
			fanDirectionStoredValues[index] = 0;
		}
		
		NotificationCenter.DefaultCenter().PostNotification(this,"FanDirectionValue", fanDirectionStoredValues);
	}

	/// <summary>
	/// Each knob step is half a degree, clamped to 18..29. Slot 0 at 22.5 with val 2 becomes 23.5,
	/// and 28.5 with val 3 would reach 30 and is held at 29.
	/// </summary>
	private void CalcTemperature(string name, int val)
	{
		int index = -1;
		if(name == "tempLeft")
		{
			index = 0;
		}
		if(name == "tempRight")
		{
			if(acLogicValues[LedName.Dual] == FunctionStats.Active)
			{
				index = 1;
			}else if(acLogicValues[LedName.Dual] == FunctionStats.Inactive)
			{
				index = 0;
			}
		}
		temperatureStordeValues[index] += val * 0.5f;
			if (temperatureStordeValues[index] >= 29.0f)
			{
				temperatureStordeValues[index] = 29.0f;
			}
			if (temperatureStordeValues[index] <= 18.0f)
			{
				temperatureStordeValues[index] = 18.0f;
			}

		NotificationCenter.DefaultCenter().PostNotification(this,"Temperatures", temperatureStordeValues);
	}

	private void CheckPressedButton(LedName buttonID)
	{
		// While the system is off, any button, whichever it is, goes to HandleOffButton and
		// switches the system back on, and the switch below is skipped.
		if(acLogicValues[LedName.Off] == FunctionStats.Active)
		{
			HandleOffButton();
			NotificationCenter.DefaultCenter().PostNotification(this,"LedValues",acLogicValues);
			return;
		}
		switch (buttonID)
		{
			case LedName.SeatCoolerDriver:
				ToggleMultiLEDValue(seatCoolerDriver);
				break;
			case LedName.SeatHeaterDriver:
				ToggleMultiLEDValue(seatHeaterDriver);
				break;
			case LedName.SeatCoolerPassenger:
				ToggleMultiLEDValue(seatCoolerPassenger);
				break;
			case LedName.SeatHeaterPassenger:
				ToggleMultiLEDValue(seatHeaterPassenger);
				break;
			case LedName.Off:
				HandleOffButton();
				break;
			case LedName.Dual:
				HandleDualButton();
				break;
			case LedName.FanStrength:
				HandleFanStrengthButton();
				break;
			case LedName.FanDirection:
				HandleFanDirectionButton();
				break;
			case LedName.AirSealed:
				HandleAirSealedButton();
				break;
			case LedName.WindowsHeaterFront:
				HandleWindowsFrontHeaterButton();
				break;
			case LedName.WindowsHeaterRear:
				HandleWindowsRearHeaterButton();
				break;
			// LedName.AC, LedName.Temperature and any other unlisted value land here and change
			// nothing, though LedValues is still posted.
			default:
				Debug.Log("sended ButtonName is not known: "+ buttonID);
				break;
		}

		// The toggle handlers change the dictionary without posting, so this single post publishes
		// their result.
		NotificationCenter.DefaultCenter().PostNotification(this,"LedValues",acLogicValues);
	}

	/// <summary>
	/// Activating fan strength clears fan direction so the knobs have one target. "ActiveContent"
	/// tells listeners which setting to show and falls back to Temperature when the mode is turned
	/// off.
	/// </summary>
	private void HandleFanStrengthButton()
	{
		if(acLogicValues[LedName.FanStrength] == FunctionStats.Inactive)
		{
			acLogicValues[LedName.FanStrength] = FunctionStats.Active;
			acLogicValues[LedName.FanDirection] = FunctionStats.Inactive;
			NotificationCenter.DefaultCenter().PostNotification(this, "ActiveContent", LedName.FanStrength);
		} else 
		{
			acLogicValues[LedName.FanStrength] = FunctionStats.Inactive;
			NotificationCenter.DefaultCenter().PostNotification(this, "ActiveContent", LedName.Temperature);
		}
	}

	private void HandleFanDirectionButton()
	{
		if(acLogicValues[LedName.FanDirection] == FunctionStats.Inactive)
		{
			acLogicValues[LedName.FanDirection] = FunctionStats.Active;
			acLogicValues[LedName.FanStrength] = FunctionStats.Inactive;
			NotificationCenter.DefaultCenter().PostNotification(this, "ActiveContent", LedName.FanDirection);
		} else
		{
			acLogicValues[LedName.FanDirection] = FunctionStats.Inactive;
			NotificationCenter.DefaultCenter().PostNotification(this, "ActiveContent", LedName.Temperature);
		}
	}

	private void HandleAirSealedButton()
	{
		if(acLogicValues[LedName.AirSealed] == FunctionStats.Inactive)
		{
			acLogicValues[LedName.AirSealed] = FunctionStats.Active;
		} else
		{
			acLogicValues[LedName.AirSealed] = FunctionStats.Inactive;
		}
	}

	private void HandleWindowsFrontHeaterButton()
	{
		if(acLogicValues[LedName.WindowsHeaterFront] == FunctionStats.Inactive)
		{
			acLogicValues[LedName.WindowsHeaterFront] = FunctionStats.Active;
		}else
		{
			acLogicValues[LedName.WindowsHeaterFront] = FunctionStats.Inactive;
		}
	}

	private void HandleWindowsRearHeaterButton()
	{
		if(acLogicValues[LedName.WindowsHeaterRear] == FunctionStats.Inactive)
		{
			acLogicValues[LedName.WindowsHeaterRear] = FunctionStats.Active;
		}else
		{
			acLogicValues[LedName.WindowsHeaterRear] = FunctionStats.Inactive;
		}
	}

	private void Klemme15(Notification msg)
	{
		// Clears all LEDs before applying the new mode, so any mode notification, even a repeat of
		// the same mode, drops the seat, Dual, heater and AirSealed states. The stored
		// temperatures and fan values are kept.
		ResetLEDs();
		_klemme15 = (CarMode)msg.data;

		if (_klemme15 == CarMode.IgnitionOn || _klemme15 == CarMode.EngineOn)
		{
			_showTemperature = true;
			NotificationCenter.DefaultCenter().PostNotification(this, "AC_off", false);
			acLogicValues[LedName.AC] = FunctionStats.Active;
			acLogicValues[LedName.Off] = FunctionStats.Inactive;
		} else 
		{
			_showTemperature = false;
			NotificationCenter.DefaultCenter().PostNotification(this, "AC_off", true);
			acLogicValues[LedName.Off] = FunctionStats.Inactive;
			acLogicValues[LedName.FanStrength] = FunctionStats.Inactive;
			acLogicValues[LedName.FanDirection] = FunctionStats.Inactive;
			NotificationCenter.DefaultCenter().PostNotification(this, "ActiveContent", LedName.Temperature);
			NotificationCenter.DefaultCenter().PostNotification(this,"DualValue", false);

		}
		NotificationCenter.DefaultCenter().PostNotification(this, "ShowTemperature",_showTemperature);
		// Republishes after the mode-specific changes, because ResetLEDs above already posted the
		// intermediate all-Inactive state.
		NotificationCenter.DefaultCenter().PostNotification(this,"LedValues",acLogicValues);

	}

	private void HandleOffButton()
	{
		// Off Inactive means the system is running, so this branch switches it off: ResetLEDs
		// clears every LED, and then only Off is lit. The else branch switches it back on by
		// lighting AC. Both keep the temperature shown, unlike a "Klemme15" change to another
		// mode.
		if(acLogicValues[LedName.Off] == FunctionStats.Inactive)
		{
			_showTemperature = true;
			NotificationCenter.DefaultCenter().PostNotification(this, "AC_off", true);
			ResetLEDs();
			acLogicValues[LedName.Off] = FunctionStats.Active;
			NotificationCenter.DefaultCenter().PostNotification(this,"DualValue", false);
		} else
		{
			_showTemperature = true;
			NotificationCenter.DefaultCenter().PostNotification(this, "AC_off", false);
			acLogicValues[LedName.AC] = FunctionStats.Active;
			acLogicValues[LedName.Off] = FunctionStats.Inactive;
		}
		acLogicValues[LedName.FanStrength] = FunctionStats.Inactive;
		acLogicValues[LedName.FanDirection] = FunctionStats.Inactive;
		NotificationCenter.DefaultCenter().PostNotification(this, "ActiveContent", LedName.Temperature);
		NotificationCenter.DefaultCenter().PostNotification(this, "ShowTemperature",_showTemperature);

	}
	
	/// <summary>
	/// Dual decides whether the right knob edits slot 1 of the stored arrays, and "DualValue" lets
	/// listeners follow it.
	/// </summary>
	private void HandleDualButton()
	{
		if(acLogicValues[LedName.Dual] == FunctionStats.Inactive)
		{
			acLogicValues[LedName.Dual] = FunctionStats.Active;
			NotificationCenter.DefaultCenter().PostNotification(this,"DualValue", true);
		} else
		{
			acLogicValues[LedName.Dual] = FunctionStats.Inactive;
			NotificationCenter.DefaultCenter().PostNotification(this,"DualValue", false);
		}
	}

	/// <summary>
	/// Writes all eight dictionary entries, which is also how Start creates them; the setting
	/// arrays are left untouched.
	/// </summary>
	private void ResetLEDs()
	{
		SetMultiLEDValue(seatCoolerDriver, 0);
		SetMultiLEDValue(seatCoolerPassenger, 0);
		SetMultiLEDValue(seatHeaterDriver, 0);
		SetMultiLEDValue(seatHeaterPassenger, 0);
		acLogicValues[LedName.AC] = FunctionStats.Inactive;
		acLogicValues[LedName.AirSealed] = FunctionStats.Inactive;
		acLogicValues[LedName.Dual] = FunctionStats.Inactive;
		acLogicValues[LedName.Off] = FunctionStats.Inactive;
		acLogicValues[LedName.WindowsHeaterFront] = FunctionStats.Inactive;
		acLogicValues[LedName.WindowsHeaterRear] = FunctionStats.Inactive;
		acLogicValues[LedName.FanStrength] = FunctionStats.Inactive;
		acLogicValues[LedName.FanDirection] = FunctionStats.Inactive;
		NotificationCenter.DefaultCenter().PostNotification(this,"DualValue", false);
		NotificationCenter.DefaultCenter().PostNotification(this,"LedValues",acLogicValues);
	}

	/// <summary>
	/// Does nothing when the object is unassigned or has no MultiLEDHandler, so seat slots may be
	/// left empty in the Inspector.
	/// </summary>
	private void SetMultiLEDValue(GameObject go, int value)
	{
		if (go != null) 
		{
			MultiLEDHandler mlh = go.GetComponent<MultiLEDHandler>();
			if(mlh != null)
			{
				mlh.SetNumberOfActiveLEDs(value);
			}
		}
	}

	private void ToggleMultiLEDValue(GameObject go)
	{
		if (go != null) 
		{
			MultiLEDHandler mlh = go.GetComponent<MultiLEDHandler>();
			if(mlh != null)
			{
				mlh.ToggleLED();
			}
		}
	}

}
