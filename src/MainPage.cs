/*
 * Loads the "AC_ME4" level two seconds after this object starts.
 */
using UnityEngine;

public class MainPage : MonoBehaviour {

	void Start () {
		Invoke("LoadMainLevel", 2.0f);
	}
	

	void Update () {
	
	}

	void LoadMainLevel () {
		Application.LoadLevel("AC_ME4");
	}
}
