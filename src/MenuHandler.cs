/*
 * Drives the main menu: it restores the sound and music toggles from PlayerPrefs, swaps UI panels
 * (main buttons, mode selection, the two hunt panels, exit dialog, objective) from button handlers
 * and the Escape key, and tracks which animal the player picked. Choosing a mode sets modeType and
 * a base value for selectedDinoNumber, RoundClick turns a round button into an animal number,
 * SelectHunt shows that animal with its mission text, and StartHunt stores the number as
 * "SelectedLevel" and loads scene 0. When isNextChapterCalled is set, Start jumps straight to the
 * objective panel for the stored level. soundObj is only assigned in Start, so the handlers rely
 * on Start having run.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using UnityEngine.UI;
public class MenuHandler : MonoBehaviour {
	public GameObject[] allAnimals;
	public GameObject menuCamera;
	public GameObject MainMenuButtonPanel;
	public Sprite[] allDinosImageMode1, allDinosImageMode22;
	public Image dinoContainer1, dinoContainer2;
	public GameObject displayMode1, displayMode2;
	public GameObject ExitDialogPanel;
	public GameObject  ModeSelectionPanel, DareHuntPanel, bountyHuntPanel, objectivePanel;
	public GameObject SoundOnBtn, SoundOffBtn;
	public GameObject MusicOnBtn, MusicOffBtn;
	public GameObject spLoading;
	public GameObject myAudioSource;
	SoundPlayerScript soundObj;

	public string AppleAppId;

	public string [] allMissionStatments;
	public Text missionStatmentContainer;
	public Material[] allSkyBox;

	/// <summary>
	/// One-based animal number shared through a static field; it indexes allAnimals and
	/// allMissionStatments as value minus one.
	/// </summary>
	public static int selectedDinoNumber =1;

	public static ModesName modeType;
	LockerUnlockerChecker lockerObj;
	GameObject[] allLocksDareHunt, allLocksBountyHunt;
	/// <summary>
	/// When true, Start skips the menu and opens the objective panel for the level saved in
	/// "SelectedLevel".
	/// </summary>
	public static bool isNextChapterCalled;
	public enum ModesName
	{
		DareMode,
		BountyHuntMode
	}
	void Awake(){
		RenderSettings.skybox = allSkyBox [Random.Range (0, allSkyBox.Length)];
		// Clears any stored win message each time the menu loads.
		PlayerPrefs.SetString ("WinningMassage", string.Empty);
		float soundValue=PlayerPrefs.GetFloat ("SoundValue",1.0f);
		float musicValue=PlayerPrefs.GetFloat ("MusicValue",1.0f);
		string isTiltOn= PlayerPrefs.GetString("isTiltOn","False");

		// Exact comparisons are enough because the toggle handlers only ever store 1.0 or 0.0.
		if(soundValue==1.0f)
		{
			SoundOnBtn.SetActive(true);
			SoundOffBtn.SetActive(false);
			AudioListener.volume =1.0f;
		}
		else if(soundValue==0.0f)
		{
			SoundOnBtn.SetActive(false);
			SoundOffBtn.SetActive(true);
			AudioListener.volume =0.0f;
		}
		if (musicValue==1.0f) {
			MusicOnBtn.SetActive(true);
			MusicOffBtn.SetActive(false);
		}
		if (musicValue==0.0f) {
			MusicOnBtn.SetActive(false);
			MusicOffBtn.SetActive(true);
		}
		// Applies the stored value whatever it is, after the branches above have set the buttons.
		AudioListener.volume = soundValue;
		// A stored 1.0 gives a music volume of 0.5, the same value MusicOf sets.
		myAudioSource.GetComponent<AudioSource> ().volume = musicValue - 0.5f;
	}

	// Use this for initialization
	void Start () {

		// Reset to the default first, so the next-chapter branch below can override it.
		selectedDinoNumber =1;
		SplashScript.isMenuShown = true;
		lockerObj = GetComponent <LockerUnlockerChecker> ();
		allLocksDareHunt =lockerObj.alLLocksForModeOne;
		allLocksBountyHunt = lockerObj.allLocksForModeTwo;
		if(isNextChapterCalled)
		{
			MainMenuButtonPanel.SetActive (false);
			menuCamera.SetActive (false);
			objectivePanel.SetActive(true);
			int animalNumber = PlayerPrefs.GetInt ("SelectedLevel", 1);
			// For example, a saved level of 5 activates allAnimals[4] and shows
			// allMissionStatments[4].
			allAnimals [animalNumber - 1].SetActive (true);
			missionStatmentContainer.text= allMissionStatments[animalNumber-1];
			selectedDinoNumber = animalNumber;
		}

		OneSignal.Init ("YOUR_ONESIGNAL_APP_ID","YOUR_GOOGLE_PROJECT_NUMBER");
		AdMob.createBanner(ios_Banner_id, android_Banner_id, AdMobBanner.SMART_BANNER, AdMobLocation.TOP);
		AdMob.requestInterstital(android_Intersertial_id, ios_Intersertial_id);
		AdMob.hideBanner(false);
		// Fetched after the setup above; Update and every button handler call into it.
		soundObj = GetComponent<SoundPlayerScript>();
	}

	[Space(10)]
	[Header("Banner ids")]
	public string ios_Banner_id;
	public string android_Banner_id;

	// Intersertial ids
	[Space(10)]
	[Header("Interstital ids")]
	public string android_Intersertial_id;
	public string ios_Intersertial_id;

	// Update is called once per frame
	void Update () {
	
		// Escape steps back one level, and the order of checks decides which panel closes: on the
		// main menu it opens the exit dialog and starts the ad coroutine, on the exit dialog it
		// returns to the main menu.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			soundObj.PlayButtonClickSound();
			if(MainMenuButtonPanel.activeInHierarchy==true)
			{
				StartCoroutine (ShowUnityAdds());
				MainMenuButtonPanel.SetActive(false);
				ExitDialogPanel.SetActive(true);
			}
			else if(ModeSelectionPanel.activeInHierarchy)
			{
				MainMenuButtonPanel.SetActive(true);
				ModeSelectionPanel.SetActive(false);
			}
			else if(ExitDialogPanel.activeInHierarchy==true)
			{
				MainMenuButtonPanel.SetActive(true);
				ExitDialogPanel.SetActive(false);
			}
			else if(DareHuntPanel.activeInHierarchy)
			{
				ModeSelectionPanel.SetActive(true);
				DareHuntPanel.SetActive(false);
			}
			else if(bountyHuntPanel.activeInHierarchy)
			{
				ModeSelectionPanel.SetActive(true);
				bountyHuntPanel.SetActive(false);
			}
		}
	}
	/// <summary>
	/// Same back navigation as Escape, except that the main menu case does nothing here.
	/// </summary>
	public void Back()
	{
		soundObj.PlayButtonClickSound();

		if(ModeSelectionPanel.activeInHierarchy)
		{
			MainMenuButtonPanel.SetActive(true);
			ModeSelectionPanel.SetActive(false);
		}
		else if (ExitDialogPanel.activeInHierarchy == true) {
			MainMenuButtonPanel.SetActive (true);
			ExitDialogPanel.SetActive (false);
		}
		else if(DareHuntPanel.activeInHierarchy)
		{
			ModeSelectionPanel.SetActive(true);
			DareHuntPanel.SetActive(false);
		}
		else if(bountyHuntPanel.activeInHierarchy)
		{
			ModeSelectionPanel.SetActive(true);
			bountyHuntPanel.SetActive(false);
		}
	}

	public void Exit()
	{
		soundObj.PlayButtonClickSound();
		// Each call starts a new coroutine that keeps waiting for an ad while the exit dialog
		// stays open.
		StartCoroutine (ShowUnityAdds());
		MainMenuButtonPanel.SetActive(false);
		ExitDialogPanel.SetActive(true);
	}
	public void More() {
		soundObj.PlayButtonClickSound();
		if(Application.platform == RuntimePlatform.Android)
		{
			Application.OpenURL ("https://play.google.com/store/apps/dev?id=0000000000000000000");
		}
		else if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			Application.OpenURL ("https://itunes.apple.com/us/developer/example-developer/id000000000");
		}
	}
	public void Rate() 
	{
		soundObj.PlayButtonClickSound();
		if(Application.platform == RuntimePlatform.Android)
		{
			Application.OpenURL ("https://play.google.com/store/apps/details?id="+Application.identifier);
		}
		else if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// AppleAppId has to be set in the inspector, or the iOS review page opens with an
			// empty id.
			Application.OpenURL ("http://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?id="+AppleAppId+"&pageNumber=0&sortOrdering=2&type=Purple+Software&mt=8");
		}
	}
	public void Play()
	{
		soundObj.PlayButtonClickSound();

		MainMenuButtonPanel.SetActive (false);
		ModeSelectionPanel.SetActive (true);
	}
	/// <summary>
	/// Mutes all audio: it shows the off button, stores 0 and sets the listener volume to 0.
	/// </summary>
	public void SoundON()
	{
		SoundOnBtn.SetActive (false);
		SoundOffBtn.SetActive (true);
		PlayerPrefs.SetFloat ("SoundValue", 0.0f);
		AudioListener.volume =0.0f;
	}
	/// <summary>
	/// Restores full volume and stores 1, the reverse of SoundON.
	/// </summary>
	public void SoundOff()
	{
		soundObj.PlayButtonClickSound();
		SoundOnBtn.SetActive (true);
		SoundOffBtn.SetActive (false);
		PlayerPrefs.SetFloat ("SoundValue", 1.0f);
		AudioListener.volume =1.0f;

	}
	/// <summary>
	/// Silences the music source and stores 0, which Awake reads on the next load.
	/// </summary>
	public void MusicOn()
	{
		soundObj.PlayButtonClickSound();
		MusicOnBtn.SetActive (false);
		MusicOffBtn.SetActive (true);
		myAudioSource.GetComponent<AudioSource> ().volume = 0;
		PlayerPrefs.SetFloat ("MusicValue", 0.0f);
	}

	public void MusicOf()
	{
		soundObj.PlayButtonClickSound();
		MusicOnBtn.SetActive (true);
		MusicOffBtn.SetActive (false);
		myAudioSource.GetComponent<AudioSource> ().volume = 0.5f;
		PlayerPrefs.SetFloat ("MusicValue", 1.0f);
	}
	public void QuitM()
	{
		print ("Yes");
		soundObj.PlayButtonClickSound();
		Application.Quit ();
	}
	/// <summary>
	/// Closes the exit dialog and returns to the main menu without reloading anything.
	/// </summary>
	public void RestartApp()
	{
		soundObj.PlayButtonClickSound();
		MainMenuButtonPanel.SetActive (true);
		ExitDialogPanel.SetActive (false);
	}
	/// <summary>
	/// Dare mode starts at animal 1, and its rounds map directly to animal numbers.
	/// </summary>
	public void DareHunt(){
		soundObj.PlayButtonClickSound();
		modeType =  ModesName.DareMode;
		selectedDinoNumber = 1;
		ModeSelectionPanel.SetActive(false);
		DareHuntPanel.SetActive(true);
	}
	public void BountyHun(){
		soundObj.PlayButtonClickSound();
		modeType =  ModesName.BountyHuntMode;
		// Bounty hunt animals follow the dare animals, so the default here is animal 5.
		selectedDinoNumber = 5;
		ModeSelectionPanel.SetActive(false);
		bountyHuntPanel.SetActive(true);
	}
	/// <summary>
	/// The button's GameObject name has to parse as a one-based integer; int.Parse throws
	/// otherwise. A round whose lock object is active is ignored. In bounty mode, a button named
	/// "2" gives selectedDinoNumber 6 and shows allDinosImageMode22[1].
	/// </summary>
	public void RoundClick(GameObject g)
	{
		int index =int.Parse (g.name);
		if (modeType == ModesName.DareMode) {
			// In dare mode the click sound plays even for a locked round; in bounty mode it plays
			// only once the lock check passes.
			soundObj.PlayButtonClickSound();
			if (!allLocksDareHunt [index - 1].activeInHierarchy) {
				if (!displayMode1.activeInHierarchy) {
					displayMode1.SetActive (true);
				}
				selectedDinoNumber = index;
				dinoContainer1.sprite = allDinosImageMode1 [index - 1];
			}
		} else if (modeType == ModesName.BountyHuntMode) {
			if (!allLocksBountyHunt [index - 1].activeInHierarchy) {
				soundObj.PlayButtonClickSound();
				if (!displayMode2.activeInHierarchy) {
					displayMode2.SetActive (true);
				}
				selectedDinoNumber = index + 4;
				dinoContainer2.sprite = allDinosImageMode22 [index - 1];
			}
		}
	}
	public void SelectHunt(){
				soundObj.PlayButtonClickSound();
				menuCamera.SetActive (false);
				bountyHuntPanel.SetActive (false);
				DareHuntPanel.SetActive (false);
				objectivePanel.SetActive (true);
				// Uses whatever animal RoundClick or the mode default last set.
				allAnimals [selectedDinoNumber - 1].SetActive (true);
				missionStatmentContainer.text = allMissionStatments [selectedDinoNumber - 1];
	}
	public void StartHunt(){
			// directly start the level
		soundObj.PlayButtonClickSound();
			// Scene 0 and the next-chapter branch in Start both read this key back.
			PlayerPrefs.SetInt ("SelectedLevel", selectedDinoNumber);
			Application.LoadLevel (0);

	}
		IEnumerator ShowUnityAdds()
		{
			// Polls once per frame until an ad is ready, then shows it; stops once the exit dialog is closed.
			while(!Advertisement.IsReady())
			{
				yield return null;
				if(!ExitDialogPanel.activeInHierarchy)
					yield break;
			}
			Advertisement.Show ();
		}
}
