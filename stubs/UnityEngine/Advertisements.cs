// Stands in for the Unity Ads plug-in: the calls are supported, but there is no ad network, so no
// ad is ever shown.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool isSupported
		{
			get { return true; }
		}

		public static bool isInitialized { get; private set; }

		public static void Initialize(string gameId, bool testMode)
		{
			isInitialized = true;
			Debug.Log("Advertisement.Initialize: game " + gameId + (testMode ? ", test mode" : "") + "; no ad network in this build");
		}

		public static void Show()
		{
			Debug.Log("Advertisement.Show: no ad network in this build");
		}
	}
}
