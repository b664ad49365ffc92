/*
 * Each frame it faces center and then steps right, so it circles around it.
 */
using UnityEngine;

public class DiscoverCam : MonoBehaviour {
	
	public Transform center;

	
	void Start () {
		
	}
	
	
	void Update () {
		transform.LookAt (center);
		transform.Translate (Vector3.right * Time.deltaTime);
	}
}
