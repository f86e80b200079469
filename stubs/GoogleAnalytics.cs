// Stand-in for the Google Analytics plug-in: no analytics service is reached; a logged screen is a
// printed line. instance is the one in the loaded scene.
using System.Linq;
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour {
	public static GoogleAnalytics instance {
		get { return GameObject.scene.Select (g => g.GetComponent<GoogleAnalytics> ()).FirstOrDefault (a => a != null); }
	}

	public void LogScreen (string title) {
		Host.Effect ("Analytics screen: " + title);
	}
}
