// Stand-in for the StartApp ad plugin: loadAd readies one back ad, and a back press shows a readied
// ad (one printed line) and uses it up, or reports that it did not handle the press.
using System;

namespace StartApp
{
	public static class StartAppWrapper
	{
		static bool ready;

		public static void loadAd() => ready = true;

		public static bool onBackPressed(string gameObjectName)
		{
			if (!ready)
				return false;
			ready = false;
			Console.WriteLine("ad: StartApp back ad");
			return true;
		}
	}
}
