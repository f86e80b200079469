/*
 * Plays a gun's firing clip, chosen by name, through the AudioSource on the main camera, using
 * clips assigned on this component; the file also declares screen alignment and touch position
 * enums.
 */
using UnityEngine;

public enum Alignment {
	None,
	LeftTop,
	RightTop,
	LeftBot,
	RightBot,
	MiddleTop,
	MiddleBot
};

public enum TouchPosition {
	Top,	
	Middle,
	Bottom,
	TopLeft,
	TopRight,
	MiddleLeft,
	MiddleRight,
	BottomLeft,
	BottomRight
};

public class soundHandler : MonoBehaviour {

	
	public AudioClip shotgunFire;
	public AudioClip shotgunReady;
	public AudioClip shotgunReload;

	public AudioClip ak47Fire;
	public AudioClip ak47Ready;
	public AudioClip ak47Reload;

	public AudioClip sniperFire;
	public AudioClip sniperReady;
	public AudioClip sniperReload;

	public void playFire(string gunName){

		// Names must match exactly, case included; any other string, or null, plays nothing.
		switch (gunName) {
		case "AK47":
			Camera.main.GetComponent<AudioSource> ().PlayOneShot (this.ak47Fire);
			break;
		case "Shotgun":
			Camera.main.GetComponent<AudioSource> ().PlayOneShot (this.shotgunFire);
			break;
		case "Sniper":
			Camera.main.GetComponent<AudioSource> ().PlayOneShot (this.sniperFire);
			break;

		}

	}

	void Start () {
	}

	void Update () {
	}
}
