// Stand-in for the game's ad service, which is not part of these scripts: it shows no ad and prints
// one line naming each request.
using System;

public class AdsManager
{
	public static AdsManager Instance = new AdsManager();

	public void ShowInterstitial() => Console.WriteLine("ad: interstitial");
	public void ShowUnityAdd() => Console.WriteLine("ad: unity");
	public void ShowUnityAddAndAdmob() => Console.WriteLine("ad: unity and admob");
}
