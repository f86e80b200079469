/*
 * Xunit tests for the game's smaller scripts, each building its objects in the stubbed engine,
 * driving them with Host.Frame, SendMessage or direct calls, and checking Host.log, PlayerPrefs,
 * active flags or transforms. The constructor wipes the scene, log, pending invokes, coroutines
 * and PlayerPrefs, since all of them are static and shared between tests. Host.Frame is what runs
 * Awake, Start and Update, so most tests take one frame before acting, and timed checks step
 * Host.time by chosen amounts to bracket a delay.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests {
	public GameTests () {
		Host.Clear ();
		PlayerPrefs.DeleteAll ();
	}

	static AudioClip Clip (string name) {
		return new AudioClip { name = name };
	}

	static GameObject WithAudioSource (string name) {
		var g = new GameObject (name);
		g.AddComponent<AudioSource> ();
		return g;
	}

	[Fact]
	public void SoundPlayerPlaysEachCallsOwnClip () {
		var sounds = new GameObject ("Sounds").AddComponent<SoundPlayerScript> ();
		sounds.listnerr = WithAudioSource ("Listener");
		sounds.buttonSound = Clip ("button");
		sounds.explosionSound = Clip ("explosion");
		sounds.bloodSplater = Clip ("blood");
		sounds.playerHitsound = Clip ("hit");
		sounds.bulletWhosh = Clip ("whosh");
		sounds.DeathSoundPlayer = Clip ("death");
		sounds.enemyFire = Clip ("enemyFire");
		// The Frame runs before the calls so whatever the script prepares in Awake or Start is in
		// place; the test then expects one line per call, each naming its own clip, in call order.
		Host.Frame ();
		sounds.PlayButtonClickSound ();
		sounds.PlayBulletExplosionSound ();
		sounds.PlayBloodSplaterrSound ();
		sounds.PlayerHitSound ();
		sounds.PlayBulletWhoshSound ();
		sounds.PlayMyDeathSound ();
		sounds.PlayEnemyFireSound ();
		Assert.Equal (new[] { "button", "explosion", "blood", "hit", "whosh", "death", "enemyFire" }.Select (c => "Listener plays " + c), Host.log);
	}

	[Fact]
	public void MenuSoundsPlayButtonAndDeathClips () {
		var sounds = new GameObject ("Sounds").AddComponent<MenuSoundss> ();
		sounds.listnerr = WithAudioSource ("Listener");
		sounds.buttonSound = Clip ("button");
		sounds.deathSound = Clip ("death");
		// No Frame runs in this test, so these two are expected to play without Awake or Start
		// having run.
		sounds.PlayButtonSound ();
		sounds.PlayDeathSound ();
		Assert.Equal (new[] { "Listener plays button", "Listener plays death" }, Host.log);
	}

	[Fact]
	public void FirePlaysTheNamedGunsClipOnTheMainCamera () {
		var camera = WithAudioSource ("Main Camera");
		// Tagged MainCamera and given a Camera so Camera.main finds it.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
		var guns = new GameObject ("Guns").AddComponent<soundHandler> ();
		guns.ak47Fire = Clip ("ak47Fire");
		guns.shotgunFire = Clip ("shotgunFire");
		guns.sniperFire = Clip ("sniperFire");
		// Only the exact names AK47, Shotgun and Sniper are expected to play; lowercase sniper and
		// Pistol add no line.
		foreach (var gun in new[] { "AK47", "Shotgun", "Sniper", "sniper", "Pistol" })
			guns.playFire (gun);
		Assert.Equal (new[] { "Main Camera plays ak47Fire", "Main Camera plays shotgunFire", "Main Camera plays sniperFire" }, Host.log);
	}

	[Fact]
	public void MusicOutlivesALevelLoad () {
		var music = new GameObject ("Music");
		music.AddComponent<MusicPp> ();
		new GameObject ("Tree");
		// The Frame lets MusicPp start up before the load; LoadLevel drops every object not passed
		// to DontDestroyOnLoad, so Music staying and Tree going shows Music was kept.
		Host.Frame ();
		Application.LoadLevel (1);
		Assert.Same (music, GameObject.Find ("Music"));
		Assert.Null (GameObject.Find ("Tree"));
	}

	[Fact]
	public void OnlyTheNextButtonLoadsTheNextLevel () {
		Application.loadedLevel = 2;
		var other = new GameObject ("btnOther");
		other.AddComponent<NextButt> ();
		var next = new GameObject ("btnNext");
		next.AddComponent<NextButt> ();
		Host.Frame ();
		// Both objects carry the same script; only the one named btnNext is expected to move from
		// level 2 to 3.
		other.SendMessage ("OnClick");
		Assert.Equal (2, Application.loadedLevel);
		next.SendMessage ("OnClick");
		Assert.Equal (3, Application.loadedLevel);
	}

	/// <summary>
	/// Builds one snow scene: a Handler that plays its button clip through its own AudioSource,
	/// three animals with only the first shown, and three buttons sharing the given loading object;
	/// the Frame runs their Start.
	/// </summary>
	static GameObject[] SnowScene (GameObject loading) {
		var handler = WithAudioSource ("Handler");
		var sounds = handler.AddComponent<MenuSoundss> ();
		sounds.listnerr = handler;
		sounds.buttonSound = Clip ("button");
		var animals = handler.AddComponent<snowAnimalHandler> ().animals = new[] { new GameObject ("Wolf"), new GameObject ("Bear"), new GameObject ("Fox") };
		animals[1].SetActive (false);
		animals[2].SetActive (false);
		foreach (var name in new[] { "btnNext", "btnBack", "btnHuntStart" })
			new GameObject (name).AddComponent<snowAnimalsbuttons> ().spLoading = loading;
		Host.Frame ();
		return animals;
	}

	[Fact]
	public void SnowButtonsCycleGoBackAndStartTheHunt () {
		// The menu is built and started first so its start-up requests an AdMob interstitial; that
		// request sits in the AdMob stub's static field, which survives LoadLevel(3), and the hunt
		// start later shows it.
		MenuScene.Build ();
		Host.Frame ();
		Application.LoadLevel (3);
		SnowScene (null);
		// btnBack is expected to load level 2, which also drops this first snow scene, so the
		// second one below starts from fresh objects.
		GameObject.Find ("btnBack").SendMessage ("OnClick");
		Assert.Equal (2, Application.loadedLevel);
		var loading = new GameObject ("Loading");
		loading.SetActive (false);
		var animals = SnowScene (loading);
		// Cleared so the button-sound count at the end covers only the four clicks that follow:
		// three Next presses and one hunt start.
		Host.log.Clear ();
		var next = GameObject.Find ("btnNext");
		next.SendMessage ("OnClick");
		Assert.True (animals[1].activeInHierarchy);
		Assert.False (animals[0].activeInHierarchy);
		next.SendMessage ("OnClick");
		Assert.True (animals[0].activeInHierarchy);
		// The second press is expected to bring the first animal back with the other two hidden.
		Assert.False (animals[1].activeInHierarchy || animals[2].activeInHierarchy);
		next.SendMessage ("OnClick");
		GameObject.Find ("btnHuntStart").SendMessage ("OnClick");
		Assert.Equal (6, PlayerPrefs.GetInt ("SelectedAnimal", 0));
		Assert.Contains ("AdMob interstitial shown (android-interstitial, ios-interstitial)", Host.log);
		Assert.True (loading.activeInHierarchy);
		// The load is timed from the click: still level 2 after 0.5 s but 4 after 1.1 s, so its
		// delay is over 0.5 s and at most 1.1 s.
		Host.Frame (0.5f);
		Assert.Equal (2, Application.loadedLevel);
		Host.Frame (0.6f);
		Assert.Equal (4, Application.loadedLevel);
		Assert.Equal (4, Host.log.Count (l => l == "Handler plays button"));
	}

	/// <summary>
	/// The Frame runs the scope script's Start, which decides from the scene whether the button
	/// stays shown.
	/// </summary>
	static GameObject ScopeButton (GameObject crossHair, GameObject scopeScreen) {
		var button = new GameObject ("ScopeButton");
		var scope = button.AddComponent<ScopeScript> ();
		scope.crossHair = crossHair;
		scope.scopeSceen = scopeScreen;
		Host.Frame ();
		return button;
	}

	[Fact]
	public void ScopeButtonIsKeptForTheSniperAndToggles () {
		var camera = new GameObject ("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
		camera.AddComponent<Animation> ();
		var gun = new GameObject ("Sniper");
		gun.tag = "gun";
		var crossHair = new GameObject ("CrossHair");
		var scopeScreen = new GameObject ("ScopeScreen");
		var button = ScopeButton (crossHair, scopeScreen);
		Assert.True (button.activeInHierarchy);
		// Start is expected to hide the scope screen even though it was created shown.
		Assert.False (scopeScreen.activeInHierarchy);
		button.SendMessage ("OnClick");
		Assert.Equal ("Main Camera plays animation ScopeAnimation", Host.log.Last ());
		Assert.True (scopeScreen.activeInHierarchy);
		Assert.False (crossHair.activeInHierarchy);
		button.SendMessage ("OnClick");
		Assert.Equal ("Main Camera plays animation scopeFinishAnimation", Host.log.Last ());
		Assert.True (crossHair.activeInHierarchy);
		Assert.False (scopeScreen.activeInHierarchy);
		// Renamed so the object tagged gun is no longer Sniper; a new scope button is then
		// expected to hide itself.
		gun.name = "AK47";
		Assert.False (ScopeButton (crossHair, scopeScreen).activeInHierarchy);
	}

	[Fact]
	public void ScriptDisablerStopsTheNamedScriptAfterItsTime () {
		var deer = new GameObject ("Deer");
		deer.AddComponent<Animation> ();
		var disabler = deer.AddComponent<ScriptDisabler> ();
		disabler.ScriptName = "TireRotate";
		disabler.disAbleTime = 1f;
		var walk = deer.AddComponent<TireRotate> ();
		Host.Frame ();
		Host.Frame (0.9f);
		Assert.True (walk.enabled);
		Host.Frame (0.2f);
		Assert.False (walk.enabled);
		Assert.Equal ("Deer cross-fades to idle", Host.log.Last ());
		Host.Frame ();
		// -9 means three turns of -3: in the first Frame, the 0.9 s one and the 0.2 s one in which
		// the script is disabled, but none in the last.
		Assert.Equal (-9f, deer.transform.eulerAngles.x);
	}

	[Fact]
	public void TireTurnsEachFrameWhileRotationHolds () {
		// Each Frame turns the tire by -3 on x while the static isTireRotate holds; once it is
		// false, the angle stays.
		var tire = new GameObject ("Tire");
		tire.AddComponent<TireRotate> ();
		Host.Frame ();
		Host.Frame ();
		Assert.Equal (-6f, tire.transform.eulerAngles.x);
		TireRotate.isTireRotate = false;
		Host.Frame ();
		Assert.Equal (-6f, tire.transform.eulerAngles.x);
	}

	[Fact]
	public void UltraRedCameraDrawsEveryFrameThroughItsMaterial () {
		var camera = new GameObject ("Camera");
		camera.AddComponent<Camera> ();
		// OnRenderImage is called on a shown camera's scripts every Frame, so two frames give two
		// blits through the material.
		camera.AddComponent<UltraRedRayCamera> ().mat = new Material { name = "UltraRed" };
		Host.Frame ();
		Host.Frame ();
		Assert.Equal (new[] { "Blits Camera image to screen through UltraRed", "Blits Camera image to screen through UltraRed" }, Host.log);
	}

	[Fact]
	public void AnalyticsLogsTheStoredLevelTwoSecondsAfterStart () {
		PlayerPrefs.SetInt ("SelectedLevel", 4);
		// GoogleAnalytics.instance is looked up in the scene, so this object has to exist.
		new GameObject ("GoogleAnalytics").AddComponent<GoogleAnalytics> ();
		new GameObject ("Analytics").AddComponent<myanalytics> ();
		Host.Frame ();
		// Start runs in the first Frame; nothing is logged 1.9 s later but one line is by 2.1 s,
		// so the delay is over 1.9 s and at most 2.1 s.
		Host.Frame (1.9f);
		Assert.Empty (Host.log);
		Host.Frame (0.2f);
		Assert.Equal ("Analytics screen: User is playing level :4", Host.log.Single ());
	}
}
