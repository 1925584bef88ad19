// Stand-in for two ad services' SDKs: each call prints a line and shows nothing.
using System;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation HomeScreen = new CBLocation ("HomeScreen");
		public static readonly CBLocation Default = new CBLocation ("Default");
		readonly string name;

		CBLocation (string name) { this.name = name; }
		public override string ToString () { return name; }
	}

	public static class Chartboost
	{
		public static void showInterstitial (CBLocation location) { Console.WriteLine ("ad: interstitial at " + location); }
		public static void showMoreApps (CBLocation location) { Console.WriteLine ("ad: more apps at " + location); }
	}
}

public static class AppLovin
{
	public static void InitializeSdk () { Console.WriteLine ("ad: sdk initialised"); }
	public static void PreloadInterstitial () { Console.WriteLine ("ad: interstitial preloaded"); }
	public static void ShowInterstitial () { Console.WriteLine ("ad: interstitial"); }
}
