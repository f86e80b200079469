// Stand-in for the Unity Ads plug-in: no ad service is reached. The host says whether an ad is
// ready; a shown ad is a printed line.
namespace UnityEngine.Advertisements {
	public static class Advertisement {
		public static bool ready;

		public static bool IsReady () {
			return ready;
		}

		public static void Show () {
			Host.Effect ("Unity ad shown");
		}
	}
}
