// The ad service's stand-in: ads are not rebuilt here. It only says that an ad was asked for.
public static class AdNetwork
{
	public static void showChartboost(string location)
	{
		System.Console.WriteLine("ad asked for at " + location);
	}
}
