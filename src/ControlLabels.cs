/*
 * Shows a label, using slot 1 of the MaterialProvider on the scene object named
 * "MaterialContainer", while the mode is IgnitionOn or EngineOn. "AC_off" true hides the label
 * unless isOffLabel is set, and false shows it again only in those modes.
 */
using UnityEngine;

public class ControlLabels : MonoBehaviour {	
	
	public bool isOffLabel= false;
	private Material label_on;
	CarMode _klemme15 = CarMode.Off;

	private GameObject matContainer;

	void Awake () 
	{ 
		NotificationCenter.DefaultCenter().AddObserver(this, "Klemme15");
		NotificationCenter.DefaultCenter().AddObserver(this, "AC_off");
		// Awake throws if no object with this name and a MaterialProvider exists.
		matContainer = GameObject.Find("MaterialContainer");
		MaterialProvider _matPro = matContainer.GetComponent<MaterialProvider>();
		label_on = _matPro.labelMat[1];
		renderer.enabled = false;
		_klemme15 = CarMode.Off;

	}

	void Klemme15(Notification msg)
	{
		_klemme15 = (CarMode)msg.data;
		if(_klemme15 == CarMode.IgnitionOn || _klemme15 ==  CarMode.EngineOn)
		{
			renderer.enabled = true;
		}else
		{
			renderer.enabled = false;
		}
		    renderer.material = label_on;
	}
	
	void AC_off(Notification msg)
	{
		if((bool)msg.data)
		{
			if(isOffLabel)
			{
			} else
			{
				renderer.enabled = false;
			}
		}
		else
		{
			if(_klemme15 == CarMode.IgnitionOn || _klemme15 ==  CarMode.EngineOn)
			{
				renderer.enabled = true;
			}
			renderer.material = label_on;
		}
	}
}
