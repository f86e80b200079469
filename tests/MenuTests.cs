using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class MenuTests {
	MenuHandler menu;

	public MenuTests () {
		Host.Clear ();
		PlayerPrefs.DeleteAll ();
		MenuHandler.isNextChapterCalled = false;
		Advertisement.ready = false;
		Application.platform = RuntimePlatform.LinuxPlayer;
		menu = MenuScene.Build ();
	}

	float MusicVolume { get { return menu.myAudioSource.GetComponent<AudioSource> ().volume; } }

	[Fact]
	public void MenuOpensWithStoredSettingsBannerAndInterstitial () {
		PlayerPrefs.SetString ("WinningMassage", "You won");
		MenuHandler.selectedDinoNumber = 4;
		SplashScript.isMenuShown = false;
		Host.Frame ();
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
	}
}
