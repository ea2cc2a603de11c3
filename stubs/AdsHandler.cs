// Stand-in for the game's AdMob, Chartboost and Google Analytics handler (ad and analytics services are not
// rebuilt): each call prints what was asked, and nothing more.
using System;

public class AdsHandler
{
	public static readonly AdsHandler Instance = new AdsHandler();
	public void ShowAdmobInterstitial() { Console.WriteLine("AdsHandler: ShowAdmobInterstitial"); }
	public void InitializeAdmobInterstitial() { Console.WriteLine("AdsHandler: InitializeAdmobInterstitial"); }
	public void ShowChartboost() { Console.WriteLine("AdsHandler: ShowChartboost"); }
	public void LogEventGoogleAnalytic(string name) { Console.WriteLine("AdsHandler: LogEventGoogleAnalytic " + name); }
}
