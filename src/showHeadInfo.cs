using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The label above a rider's head, on the child "displayInfo" of each bike. PosCalculator shows
/// the place of the riders just ahead of the player and hides the others.
/// </summary>
public class showHeadInfo : MonoBehaviour {

	public Text placeText;

	public void showInfoFtn (int place) {
		placeText.text = place.ToString ();
		placeText.gameObject.SetActive (true);
	}

	public void hideInfoFtn () {
		placeText.gameObject.SetActive (false);
	}
}
