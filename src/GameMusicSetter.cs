using UnityEngine;

/// <summary>
/// Plays the background music and the yes and no click sounds at the levels that the sound panel
/// stores as "GameMusic" and "GameSounds". One copy lives on across scene loads.
/// </summary>
public class GameMusicSetter : MonoBehaviour {

	public static GameMusicSetter instance;

	public AudioSource music;
	public AudioSource yesSound;
	public AudioSource noSound;

	void Awake () {
		// Later copies loaded with new scenes destroy themselves, as SDKManager's do.
		if (instance) {
			DestroyImmediate (gameObject);
		} else {
			DontDestroyOnLoad (gameObject);
			instance = this;
		}
	}

	void Start () {
		music.Play ();
	}

	void Update () {
		// Follows the levels while the sound panel changes them.
		music.volume = PlayerPrefs.GetFloat ("GameMusic");
		yesSound.volume = noSound.volume = PlayerPrefs.GetFloat ("GameSounds");
	}

	public void buttonClickYes () {
		yesSound.volume = PlayerPrefs.GetFloat ("GameSounds");
		yesSound.Play ();
	}

	public void buttonClickNo () {
		noSound.volume = PlayerPrefs.GetFloat ("GameSounds");
		noSound.Play ();
	}
}
