// Stand-in for the Heyzap ads SDK, which can't be had here: no ads are shown; each call is counted and printed.
public class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;
	public static int starts;

	public static void start(string publisherId, int flags)
	{
		starts++;
		System.Console.WriteLine("ads: SDK started for " + publisherId);
	}
}

public class HZInterstitialAd
{
	public static int shown;

	public static void show(string tag)
	{
		shown++;
		System.Console.WriteLine("ads: interstitial asked for");
	}
}
