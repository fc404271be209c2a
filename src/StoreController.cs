/*
 * Previews bike and rider textures in the store. Two indices pick textures from the bike and rider
 * arrays, and stepping forward or back moves both together before redrawing the preview and the
 * stat labels. Every stat shown is computed from the rider index, and only the bike index is
 * saved.
 */
using UnityEngine;using System.Collections;using UnityEngine.UI;using System.Collections.Generic;

public class StoreController : MonoBehaviour {

	public Texture[] bikeText;
	public Texture[] bikerText;
	public Renderer bikeRend;
	public Renderer bikerRend;
	private int bikeTextNo;
	private int bikerTextNo;
	public Text textBikePower;

	public Text Brakingtext;
	public Text TurningText;
	public Text FuelTanktext;
	public Text EngineOiltext;

	// Use this for initialization
	void Start () {
		updateCostume ();
        SDKManager.GetInstance().RequestAd(AdType.ShowNativeBanner);

	}
	
	// Update is called once per frame
	void Update () {

	}

	public void GotoModeSel () {
		Application.LoadLevel ("Selection");
		if (GameMusicSetter.instance != null) {
			GameMusicSetter.instance.buttonClickYes ();
		}
	}

	public void updateCostume () {
		
		bikerRend.material.mainTexture = bikerText[bikerTextNo];
		bikeRend.material.mainTexture = bikeText [bikeTextNo];


		PlayerPrefs.SetInt ("BikeCostume", bikeTextNo);

		// Rider index 2 gives 750 cc, 12% braking, 15% turning, 24% fuel and 18% oil.
		textBikePower.text = ((1+bikerTextNo)*250).ToString()+" cc";

		Brakingtext.text = ((1+bikerTextNo)*4).ToString()+" %";
		TurningText.text = ((1+bikerTextNo)*5).ToString()+" %";
		FuelTanktext.text = ((1+bikerTextNo)*8).ToString()+" %";
		EngineOiltext.text = ((1+bikerTextNo)*6).ToString()+" %";
	}

	/// <summary>
	/// The rider index cycles from 0 to 9 and the bike index from 0 to 4. Starting both at 0, the
	/// bike index stays equal to the rider index mod 5, so rider 7 pairs with bike 2. The arrays
	/// need 10 and 5 textures.
	/// </summary>
	public void nextBikeTex () {
		if ( bikerTextNo < 9)
			bikerTextNo++;
		else
			bikerTextNo = 0;

		if ( bikeTextNo < 4)
			bikeTextNo++;
		else
			bikeTextNo = 0;

		updateCostume();
	}

	public void PrevBikeTex () {
		if ( bikerTextNo > 0)
			bikerTextNo--;
		else
			bikerTextNo = 9;

		if ( bikeTextNo > 0)
			bikeTextNo--;
		else
			bikeTextNo = 4;
		updateCostume ();
	}
}
