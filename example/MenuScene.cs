// The start: does the engine's part for the menu scene. Build () lays out the scene as the
// inspector would; Main runs its first frame and walks the menu, printing what the screen shows.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class MenuScene {
	/// <summary>
	/// Every object Make creates, in creation order; Show walks it, so the printout lists names in
	/// that order. Build clears it, but objects from an earlier Build stay in GameObject.scene.
	/// </summary>
	static List<GameObject> made = new List<GameObject> ();

	/// <summary>
	/// Objects start hidden unless the caller passes true, so most panels and buttons begin hidden
	/// and only the ones Build marks true are shown at first.
	/// </summary>
	static GameObject Make (string name, bool active = false) {
		var g = new GameObject (name);
		g.SetActive (active);
		made.Add (g);
		return g;
	}

	/// <summary>
	/// One object per flag, named with a 1-based index and shown when its flag is true:
	/// Locks("DareLock", false, false, true, true) gives DareLock1 to DareLock4 with only 3 and 4
	/// shown. The menu tests treat a shown lock as a locked target.
	/// </summary>
	static GameObject[] Locks (string name, params bool[] locked) {
		return locked.Select ((l, i) => Make (name + (i + 1), l)).ToArray ();
	}

	/// <summary>
	/// Only wires fields, as the inspector would; no Awake or Start runs until the first
	/// Host.Frame, so a caller can still set PlayerPrefs or static flags before then.
	/// </summary>
	public static MenuHandler Build () {
		made.Clear ();
		var menu = Make ("Menu", true);
		var handler = menu.AddComponent<MenuHandler> ();
		var locker = menu.AddComponent<LockerUnlockerChecker> ();
		var sound = menu.AddComponent<SoundPlayerScript> ();
		sound.listnerr = Make ("Listener", true);
		sound.listnerr.AddComponent<AudioSource> ();
		sound.buttonSound = new AudioClip { name = "click" };
		handler.myAudioSource = Make ("Music", true);
		handler.myAudioSource.AddComponent<AudioSource> ();
		handler.myAudioSource.AddComponent<MusicPp> ();
		handler.menuCamera = Make ("MenuCamera", true);
		handler.MainMenuButtonPanel = Make ("MainMenu", true);
		handler.ModeSelectionPanel = Make ("ModeSelection");
		handler.DareHuntPanel = Make ("DareHunt");
		handler.bountyHuntPanel = Make ("BountyHunt");
		handler.objectivePanel = Make ("Objective");
		handler.ExitDialogPanel = Make ("ExitDialog");
		handler.spLoading = Make ("Loading");
		handler.SoundOnBtn = Make ("SoundOn");
		handler.SoundOffBtn = Make ("SoundOff");
		handler.MusicOnBtn = Make ("MusicOn");
		handler.MusicOffBtn = Make ("MusicOff");
		handler.displayMode1 = Make ("DareDisplay");
		handler.dinoContainer1 = handler.displayMode1.AddComponent<Image> ();
		handler.displayMode2 = Make ("BountyDisplay");
		handler.dinoContainer2 = handler.displayMode2.AddComponent<Image> ();
		handler.missionStatmentContainer = Make ("Mission", true).AddComponent<Text> ();
		// Six animals and six missions cover target numbers 1 to 6; the tests expect dare picks to
		// use 1 to 4 and bounty picks 5 and 6, matching the four and two sprites and locks below.
		handler.allAnimals = Enumerable.Range (1, 6).Select (i => Make ("Animal" + i)).ToArray ();
		handler.allMissionStatments = Enumerable.Range (1, 6).Select (i => "Mission " + i + ": hunt target " + i).ToArray ();
		handler.allDinosImageMode1 = Enumerable.Range (1, 4).Select (i => new Sprite { name = "DareSprite" + i }).ToArray ();
		handler.allDinosImageMode22 = Enumerable.Range (1, 2).Select (i => new Sprite { name = "BountySprite" + i }).ToArray ();
		locker.alLLocksForModeOne = Locks ("DareLock", false, false, true, true);
		locker.allLocksForModeTwo = Locks ("BountyLock", true, false);
		handler.allSkyBox = new[] { new Material { name = "DaySky" }, new Material { name = "NightSky" } };
		handler.AppleAppId = "000000000";
		handler.ios_Banner_id = "ios-banner";
		handler.android_Banner_id = "android-banner";
		handler.ios_Intersertial_id = "ios-interstitial";
		handler.android_Intersertial_id = "android-interstitial";
		return handler;
	}

	static void Show (string step) {
		// Lock markers are left out so the list shows only screens and buttons; Find("Mission")
		// needs that object active, which Build makes it.
		var shown = made.Where (g => g.activeInHierarchy && !g.name.Contains ("Lock")).Select (g => g.name);
		Console.WriteLine ("[" + step + "] shows " + string.Join (", ", shown) + "; target " + MenuHandler.selectedDinoNumber
			+ "; mission \"" + GameObject.Find ("Mission").GetComponent<Text> ().text + "\"; sound " + AudioListener.volume
			+ ", music " + GameObject.Find ("Music").GetComponent<AudioSource> ().volume);
	}

	static void Main () {
		var menu = Build ();
		// Build leaves RenderSettings.skybox unset, so this first Frame, which runs every
		// component's Awake and Start, must come before the skybox is read.
		Host.Frame ();
		Show ("Opened, skybox " + RenderSettings.skybox.name);
		menu.SoundON ();
		menu.MusicOn ();
		Show ("SoundON and MusicOn");
		menu.SoundOff ();
		menu.MusicOf ();
		Show ("SoundOff and MusicOf");
		// Set before the Escape presses so the exit dialog they lead to can find a Unity ad ready.
		UnityEngine.Advertisements.Advertisement.ready = true;
		Host.Press (KeyCode.Escape);
		Show ("Escape");
		Host.Press (KeyCode.Escape);
		Show ("Escape");
		menu.Play ();
		Show ("Play");
		menu.DareHunt ();
		Show ("DareHunt");
		// RoundClick reads the target number from the object's name; DareLock3 is shown, so 3 is
		// expected to change nothing, while 2 is free.
		menu.RoundClick (new GameObject ("3"));
		Show ("RoundClick 3, locked");
		menu.RoundClick (new GameObject ("2"));
		Show ("RoundClick 2, sprite " + menu.dinoContainer1.sprite.name);
		menu.SelectHunt ();
		Show ("SelectHunt");
		// StartHunt loads level 0, which removes every object not kept, Mission included, so Show
		// could not find Mission here and the result is printed from PlayerPrefs and Application
		// instead.
		menu.StartHunt ();
		Console.WriteLine ("[StartHunt] SelectedLevel " + PlayerPrefs.GetInt ("SelectedLevel", 0) + ", level " + Application.loadedLevel);
	}
}
