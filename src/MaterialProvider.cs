/*
 * Holds material arrays set in the editor; LED_Control reads ledMat entries 0 and 1.
 */
using UnityEngine;

public class MaterialProvider : MonoBehaviour {
	
	public Material[] labelMat;
	public Material[] ledMat;
	
	void Start () {
	
	}
	

	void Update () {
	
	}
}
