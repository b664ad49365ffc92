/*
 * Shows left and right temperature texts and fades them, together with a ring material, in and
 * out. "Temperatures" stores the array and writes both texts. The right text shows index 1 only in
 * dual mode and index 0 otherwise. "DualValue" rewrites the right text from the stored array.
 * "ShowTemperature" sets the alpha and ring targets and starts a fade that Update steps until
 * alpha is within _deltaVal of its target.
 */
using UnityEngine;

public class Display_temperatures : MonoBehaviour {
	
	public GameObject tempLeft;
	public GameObject tempRight;
	public Material matRings;
	
	private bool _dualMode;
	private float [] _temp;
	private bool _calcVisibility;
	private float _deltaVal;
	private TextMesh tempLeftTxt;
	private TextMesh tempRightTxt;
	
	private float alphaValue;
	private float alphaTarget;
	
	private Color colorRingTarget;
	
	public float smooth;
	
	void Awake() {
		// These defaults let DualValue format text before any "Temperatures" message arrives.
		_temp = new float[] { 18.0f, 18.0f };
		_calcVisibility = false;
		_deltaVal = 0.01f;
		_dualMode = false;
	
		alphaValue  = 0.0f;		
		smooth = 2.5f;
		
		matRings.color = new Color(0.2f,0.2f,0.2f,0.0f);
		colorRingTarget = new Color (1.0f, 0.33f, 0.0f, 0.0f);
		
		tempLeftTxt = tempLeft.GetComponent<TextMesh>();
		tempLeftTxt.color = new Color (0.9f,0.9f,0.9f,alphaValue);

		tempRightTxt = tempRight.GetComponent<TextMesh>();
		tempRightTxt.color = new Color (0.2f,0.2f,0.2f,alphaValue);
		
		NotificationCenter.DefaultCenter().AddObserver(this,"Temperatures");
		NotificationCenter.DefaultCenter().AddObserver(this,"ShowTemperature");
		NotificationCenter.DefaultCenter().AddObserver(this,"DualValue");
		
	}
	
	void Start () {
	}

	void Update () {
		if (_calcVisibility == true) {
			setVisibility();
		}
		
	}
	
	void ShowTemperature (Notification msg){
		if ((bool)msg.data == true) {
			colorRingTarget = new Color (1.0f, 0.333f, 0.0f, 1.0f);
			alphaTarget = 1.0f;
		}
		else {
			colorRingTarget = new Color (0.12f, 0.12f,0.12f, 0.0f);
			alphaTarget = 0.0f;
		}
		_calcVisibility = true;
	}
	
	void DualValue (Notification msg){
			_dualMode = (bool)msg.data;
			
			if(_dualMode == false) {
				tempRightTxt.text = generateTemperatureString(_temp[0]);
			}	
			else{
			tempRightTxt.text = generateTemperatureString(_temp[1]);				
			}
	}
	
	void setVisibility() {
			
			// Example: with smooth 2.5 and a 0.02 s frame, alpha covers 5% of the remaining gap
			// per frame.
			alphaValue = Mathf.Lerp(alphaValue, alphaTarget, smooth * Time.deltaTime);
			matRings.color = Color.Lerp(matRings.color, colorRingTarget, smooth * Time.deltaTime);
			
				tempLeftTxt.color = new Color (0.9f,0.9f,0.9f,alphaValue);
				tempRightTxt.color = new Color (0.9f,0.9f,0.9f,alphaValue);
			
			
			if(Mathf.Abs(alphaValue - alphaTarget) < _deltaVal){
				_calcVisibility = false;
			}
			
			// Renderers switch off once alpha is at or below 0.01, so fully faded text is not
			// drawn.
			if(alphaValue > _deltaVal){
				tempLeftTxt.renderer.enabled = true;
				tempRightTxt.renderer.enabled = true;
			}
			else {
				tempLeftTxt.renderer.enabled = false;
				tempRightTxt.renderer.enabled = false;
			}
	}
		
	
	void Temperatures(Notification msg) {
		_temp = (float[])msg.data;
		// Arrays shorter than two are still stored, but the texts stay unchanged.
		if (_temp.Length >=2) {
			tempLeftTxt.text = generateTemperatureString(_temp[0]);
			
			if (_dualMode == false){
				tempRightTxt.text = generateTemperatureString(_temp[0]);
			}
			else {
				tempRightTxt.text = generateTemperatureString(_temp[1]);				
			}
		}
	}
	
	
	string generateTemperatureString(float t) {
		// Example: 21.5 gives whole degrees 21 and tenths 5, which makes "21.5°C".
		float wholeDegrees = Mathf.Floor(t);
		float tenths = (t - wholeDegrees) * 10;
		
		return (wholeDegrees.ToString()+"."+tenths.ToString()+"°C");
	}
			
		
}
