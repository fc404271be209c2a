/*
 * Waits two seconds through Invoke, then loads the MainMenu scene by name.
 */
using UnityEngine;

public class splashManager : MonoBehaviour {

	void Start () {
		Invoke ("loadMainMmenu",2);
	}
	
	void Update () {
	
	}
	void loadMainMmenu(){
		Application.LoadLevel ("MainMenu");
	}
}
