/*
 * Xunit tests for the main menu built by MenuScene.Build: each test starts from a fresh menu that
 * has not started, sets any stored or static state it needs, then runs a Frame so the menu's
 * start-up reads it. Steps are the menu's public methods and Host.Press, and checks read panel
 * active flags, volumes, PlayerPrefs, MenuHandler's static fields and the lines the stubs print
 * into Host.log. Reopen rebuilds the menu while keeping PlayerPrefs, which is how stored settings
 * are checked to come back.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class MenuTests {
	MenuHandler menu;

	/// <summary>
	/// Resets each static the menu reads, including isNextChapterCalled, the ad flag and the
	/// platform, since a value left by another test would change start-up.
	/// </summary>
	public MenuTests () {
		Host.Clear ();
		PlayerPrefs.DeleteAll ();
		MenuHandler.isNextChapterCalled = false;
		Advertisement.ready = false;
		Application.platform = RuntimePlatform.LinuxPlayer;
		menu = MenuScene.Build ();
	}

	/// <summary>
	/// Host.Clear runs before Build so the old menu's objects and pending calls are gone;
	/// PlayerPrefs is left alone.
	/// </summary>
	void Reopen () {
		Host.Clear ();
		menu = MenuScene.Build ();
		Host.Frame ();
	}

	float MusicVolume { get { return menu.myAudioSource.GetComponent<AudioSource> ().volume; } }

	[Fact]
	public void MenuOpensWithStoredSettingsBannerAndInterstitial () {
		PlayerPrefs.SetString ("WinningMassage", "You won");
		MenuHandler.selectedDinoNumber = 4;
		SplashScript.isMenuShown = false;
		Host.Frame ();
		// Start-up is expected to clear the stored winning message to an empty string and, with
		// nothing stored, switch sound and music on, set music to 0.5 and reset the target from 4
		// to 1.
		Assert.Equal ("", PlayerPrefs.GetString ("WinningMassage", null));
		Assert.True (menu.SoundOnBtn.activeInHierarchy && menu.MusicOnBtn.activeInHierarchy);
		Assert.False (menu.SoundOffBtn.activeInHierarchy || menu.MusicOffBtn.activeInHierarchy);
		Assert.Equal (1f, AudioListener.volume);
		Assert.Equal (0.5f, MusicVolume);
		Assert.Equal (1, MenuHandler.selectedDinoNumber);
		Assert.True (SplashScript.isMenuShown);
		Assert.Equal (new[] {
			"OneSignal push initialised (YOUR_ONESIGNAL_APP_ID, YOUR_GOOGLE_PROJECT_NUMBER)",
			"AdMob banner SMART_BANNER created at TOP (ios-banner, android-banner)",
			"AdMob interstitial requested (android-interstitial, ios-interstitial)",
			"AdMob banner shown" }, Host.log);
		var skyboxes = new HashSet<string> ();
		// Each Reopen runs start-up again; 40 random picks are expected to reach every skybox in
		// allSkyBox at least once.
		for (int i = 0; i < 40; i++) {
			Reopen ();
			skyboxes.Add (RenderSettings.skybox.name);
		}
		Assert.Equal (menu.allSkyBox.Length, skyboxes.Count);
	}

	[Fact]
	public void NextChapterOpensOnTheStoredLevelsObjective () {
		MenuHandler.isNextChapterCalled = true;
		PlayerPrefs.SetInt ("SelectedLevel", 3);
		Host.Frame ();
		Assert.False (menu.MainMenuButtonPanel.activeInHierarchy || menu.menuCamera.activeInHierarchy);
		// Target number n shows allAnimals[n - 1], so level 3 shows index 2 and mission 3.
		Assert.True (menu.objectivePanel.activeInHierarchy && menu.allAnimals[2].activeInHierarchy);
		Assert.Equal ("Mission 3: hunt target 3", menu.missionStatmentContainer.text);
		Assert.Equal (3, MenuHandler.selectedDinoNumber);
	}

	[Fact]
	public void BackKeyAndButtonStepBackOnePanel () {
		Host.Frame ();
		// Cleared after start-up so the count at the end covers only the ten steps: two Play,
		// DareHunt, BountyHun, three Escapes and three Backs, each playing the click once.
		Host.log.Clear ();
		menu.Play ();
		menu.DareHunt ();
		Host.Press (KeyCode.Escape);
		Assert.True (menu.ModeSelectionPanel.activeInHierarchy);
		Assert.False (menu.DareHuntPanel.activeInHierarchy);
		Host.Press (KeyCode.Escape);
		Assert.True (menu.MainMenuButtonPanel.activeInHierarchy);
		Assert.False (menu.ModeSelectionPanel.activeInHierarchy);
		menu.Play ();
		menu.BountyHun ();
		menu.Back ();
		Assert.True (menu.ModeSelectionPanel.activeInHierarchy);
		Assert.False (menu.bountyHuntPanel.activeInHierarchy);
		menu.Back ();
		Assert.True (menu.MainMenuButtonPanel.activeInHierarchy);
		Host.Press (KeyCode.Escape);
		Assert.True (menu.ExitDialogPanel.activeInHierarchy);
		Assert.False (menu.MainMenuButtonPanel.activeInHierarchy);
		// With no ad ready the dialog's frames show nothing; once one is ready, two more frames
		// still give exactly one ad.
		Host.Frame ();
		Assert.DoesNotContain ("Unity ad shown", Host.log);
		Advertisement.ready = true;
		Host.Frame ();
		Host.Frame ();
		Assert.Single (Host.log, "Unity ad shown");
		menu.Back ();
		Assert.True (menu.MainMenuButtonPanel.activeInHierarchy);
		Assert.False (menu.ExitDialogPanel.activeInHierarchy);
		Assert.Equal (10, Host.log.Count (l => l == "Listener plays click"));
	}

	[Fact]
	public void ExitDialogShowsAnAdThenRestartsOrQuits () {
		Host.Frame ();
		menu.Exit ();
		menu.RestartApp ();
		menu.Exit ();
		Host.Press (KeyCode.Escape);
		Advertisement.ready = true;
		// After the dialog was opened twice with no ad ready, a frame with an ad ready shows none;
		// the next Exit is expected to show it at once.
		Host.Frame ();
		Assert.DoesNotContain ("Unity ad shown", Host.log);
		menu.Exit ();
		Assert.True (menu.ExitDialogPanel.activeInHierarchy);
		Assert.False (menu.MainMenuButtonPanel.activeInHierarchy);
		Assert.Contains ("Unity ad shown", Host.log);
		menu.RestartApp ();
		Assert.True (menu.MainMenuButtonPanel.activeInHierarchy);
		Assert.False (menu.ExitDialogPanel.activeInHierarchy);
		Assert.DoesNotContain ("Quits", Host.log);
		menu.QuitM ();
		Assert.Contains ("Quits", Host.log);
	}

	[Fact]
	public void MoreAndRateOpenTheStoreOfTheirPlatform () {
		Host.Frame ();
		// Four URLs are expected: More then Rate for Android, then for iPhone, and none for
		// LinuxPlayer; the Android rate page uses Application.identifier and the iPhone one
		// Build's AppleAppId.
		Application.identifier = "com.example.hunt";
		foreach (var platform in new[] { RuntimePlatform.Android, RuntimePlatform.IPhonePlayer, RuntimePlatform.LinuxPlayer }) {
			Application.platform = platform;
			menu.More ();
			menu.Rate ();
		}
		var urls = Host.log.Where (l => l.StartsWith ("Opens ")).ToList ();
		Assert.Equal (4, urls.Count);
		Assert.StartsWith ("Opens https://play.google.com/store/apps/dev?id=", urls[0]);
		Assert.Equal ("Opens https://play.google.com/store/apps/details?id=com.example.hunt", urls[1]);
		Assert.StartsWith ("Opens https://itunes.apple.com/us/developer/", urls[2]);
		Assert.Contains ("viewContentsUserReviews?id=000000000&", urls[3]);
	}

	[Fact]
	public void SoundToggleIsStoredAndRestored () {
		Host.Frame ();
		// SoundON is expected to mute: it hides SoundOn, shows SoundOff and sets the listener
		// volume to 0; since Reopen keeps PlayerPrefs, the muted state comes back.
		menu.SoundON ();
		Assert.False (menu.SoundOnBtn.activeInHierarchy);
		Assert.True (menu.SoundOffBtn.activeInHierarchy);
		Assert.Equal (0f, AudioListener.volume);
		Reopen ();
		Assert.True (menu.SoundOffBtn.activeInHierarchy);
		Assert.Equal (0f, AudioListener.volume);
		menu.SoundOff ();
		Assert.True (menu.SoundOnBtn.activeInHierarchy);
		Assert.False (menu.SoundOffBtn.activeInHierarchy);
		Assert.Equal (1f, AudioListener.volume);
		// SoundOff stores 1 under SoundValue and brings the volume back to 1.
		Assert.Equal (1f, PlayerPrefs.GetFloat ("SoundValue", -1f));
	}

	[Fact]
	public void MusicToggleIsStoredAndRestored () {
		Host.Frame ();
		// MusicOn mutes the music source the same way SoundON mutes the listener.
		menu.MusicOn ();
		Assert.False (menu.MusicOnBtn.activeInHierarchy);
		Assert.True (menu.MusicOffBtn.activeInHierarchy);
		Assert.Equal (0f, MusicVolume);
		Reopen ();
		Assert.True (menu.MusicOffBtn.activeInHierarchy);
		Assert.Equal (0f, MusicVolume);
		menu.MusicOf ();
		Assert.True (menu.MusicOnBtn.activeInHierarchy);
		Assert.False (menu.MusicOffBtn.activeInHierarchy);
		// Unmuting brings the music back to 0.5 while storing 1 under MusicValue, so the stored
		// value is an on flag, not the volume.
		Assert.Equal (0.5f, MusicVolume);
		Assert.Equal (1f, PlayerPrefs.GetFloat ("MusicValue", -1f));
	}

	[Fact]
	public void PlayThenModeSelectionPicksTheModesFirstTarget () {
		Host.Frame ();
		menu.Play ();
		Assert.True (menu.ModeSelectionPanel.activeInHierarchy);
		Assert.False (menu.MainMenuButtonPanel.activeInHierarchy);
		// Set to 3 first to show DareHunt resets it to the mode's first target, 1; BountyHun's
		// first is 5, one past the four dare targets.
		MenuHandler.selectedDinoNumber = 3;
		menu.DareHunt ();
		Assert.Equal (MenuHandler.ModesName.DareMode, MenuHandler.modeType);
		Assert.Equal (1, MenuHandler.selectedDinoNumber);
		Assert.True (menu.DareHuntPanel.activeInHierarchy);
		Assert.False (menu.ModeSelectionPanel.activeInHierarchy);
		menu.BountyHun ();
		Assert.Equal (MenuHandler.ModesName.BountyHuntMode, MenuHandler.modeType);
		Assert.Equal (5, MenuHandler.selectedDinoNumber);
		Assert.True (menu.bountyHuntPanel.activeInHierarchy);
	}

	[Fact]
	public void RoundClickSelectsOnlyUnlockedTargets () {
		Host.Frame ();
		menu.DareHunt ();
		// RoundClick takes the number within the current mode: dare 3 and bounty 1 have shown
		// locks and change nothing, while bounty 2 gives target 4 + 2 = 6 and BountySprite2.
		menu.RoundClick (new GameObject ("3"));
		Assert.False (menu.displayMode1.activeInHierarchy);
		Assert.Equal (1, MenuHandler.selectedDinoNumber);
		menu.RoundClick (new GameObject ("2"));
		Assert.True (menu.displayMode1.activeInHierarchy);
		Assert.Equal (2, MenuHandler.selectedDinoNumber);
		Assert.Equal ("DareSprite2", menu.dinoContainer1.sprite.name);
		menu.BountyHun ();
		menu.RoundClick (new GameObject ("1"));
		Assert.False (menu.displayMode2.activeInHierarchy);
		Assert.Equal (5, MenuHandler.selectedDinoNumber);
		menu.RoundClick (new GameObject ("2"));
		Assert.True (menu.displayMode2.activeInHierarchy);
		Assert.Equal (6, MenuHandler.selectedDinoNumber);
		Assert.Equal ("BountySprite2", menu.dinoContainer2.sprite.name);
	}

	[Fact]
	public void SelectHuntShowsTheSelectedTargetsObjective () {
		Host.Frame ();
		menu.BountyHun ();
		menu.RoundClick (new GameObject ("2"));
		menu.SelectHunt ();
		// Target 6 shows allAnimals[5] and mission 6, and the camera and both mode panels go
		// hidden.
		Assert.True (menu.objectivePanel.activeInHierarchy && menu.allAnimals[5].activeInHierarchy);
		Assert.False (menu.menuCamera.activeInHierarchy || menu.DareHuntPanel.activeInHierarchy || menu.bountyHuntPanel.activeInHierarchy);
		Assert.Equal ("Mission 6: hunt target 6", menu.missionStatmentContainer.text);
	}

	[Fact]
	public void StartHuntStoresTheLevelAndLoadsLevelZero () {
		Host.Frame ();
		Application.loadedLevel = 7;
		MenuHandler.selectedDinoNumber = 4;
		// The selected target, 4, is stored as SelectedLevel and level 0 loads, which drops the
		// Menu object.
		menu.StartHunt ();
		Assert.Equal (4, PlayerPrefs.GetInt ("SelectedLevel", 0));
		Assert.Equal (0, Application.loadedLevel);
		Assert.Null (GameObject.Find ("Menu"));
	}
}
