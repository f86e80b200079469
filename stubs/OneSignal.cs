// Stand-in for the OneSignal push plug-in: no push service is reached; sign-up is a printed line.
using UnityEngine;

public static class OneSignal {
	public static void Init (string appId, string googleProjectNumber) {
		Host.Effect ("OneSignal push initialised (" + appId + ", " + googleProjectNumber + ")");
	}
}
