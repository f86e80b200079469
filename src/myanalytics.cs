using UnityEngine;

public class myanalytics : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Logs the level two seconds after the scene starts.
		Invoke ("LogPlayingLevel",2.0f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void LogPlayingLevel(){
		
		// Reads the level saved by the menu's StartHunt.
		int index = PlayerPrefs.GetInt ("SelectedLevel", 1);
		
		if (GoogleAnalytics.instance) {
			GoogleAnalytics.instance.LogScreen ("User is playing level :" + index.ToString ());
		} else {
			
			GoogleAnalytics.instance.LogScreen ("User is playing level :" + index.ToString ());
		}
		
	}
}
