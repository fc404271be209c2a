/*
 * Gives a bike random body and rider textures. Integer Random.Range excludes its top value, so
 * bike needs five entries and biker ten, and invoked_func rerolls them after five seconds.
 */
using UnityEngine;

public class Select_texture : MonoBehaviour {
	public Texture[] bike;
	public Texture[] biker;
	// Use this for initialization
	void  Start (){
	    int randomTexture=Random.Range(0,5);
			gameObject.transform.Find("bike_crb").GetComponent<Renderer>().material.mainTexture=bike[randomTexture];
		    int randomTexture2=Random.Range(0,10);
		     gameObject.transform.Find("biker-v3").GetComponent<Renderer>().material.mainTexture=biker[randomTexture2];
		 
		 }
	void Update (){
	
	}
	public void invoked_func(){
		Invoke("Start",5.0f);
	}

}
