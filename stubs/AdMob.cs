// Stand-in for the AdMob plug-in: no ad service is reached. Banners and interstitials are printed
// lines; an interstitial is shown only once one was requested.
using UnityEngine;

public enum AdMobBanner { SMART_BANNER }
public enum AdMobLocation { TOP }

public static class AdMob {
	static string interstital;

	public static void createBanner (string iosId, string androidId, AdMobBanner size, AdMobLocation location) {
		Host.Effect ("AdMob banner " + size + " created at " + location + " (" + iosId + ", " + androidId + ")");
	}

	public static void hideBanner (bool hide) {
		Host.Effect (hide ? "AdMob banner hidden" : "AdMob banner shown");
	}

	public static void requestInterstital (string androidId, string iosId) {
		interstital = androidId + ", " + iosId;
		Host.Effect ("AdMob interstitial requested (" + interstital + ")");
	}

	public static void showInterstital () {
		if (interstital != null)
			Host.Effect ("AdMob interstitial shown (" + interstital + ")");
	}
}
