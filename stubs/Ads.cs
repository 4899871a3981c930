// Stand-in for the AppLovin and Google Mobile Ads plug-ins: prints what is asked; no ad is ever ready or shown.
using System;

public static class AppLovin
{
	public static void SetSdkKey(string key) { Console.WriteLine("AppLovin.SetSdkKey " + key); }
	public static void InitializeSdk() { Console.WriteLine("AppLovin.InitializeSdk"); }
	public static void SetUnityAdListener(string objectName) { Console.WriteLine("AppLovin.SetUnityAdListener " + objectName); }
	public static void LoadRewardedInterstitial() { Console.WriteLine("AppLovin.LoadRewardedInterstitial"); }
	public static void PreloadInterstitial() { Console.WriteLine("AppLovin.PreloadInterstitial"); }
	public static bool HasPreloadedInterstitial() { Console.WriteLine("AppLovin.HasPreloadedInterstitial: no"); return false; }
	public static void ShowInterstitial() { Console.WriteLine("AppLovin.ShowInterstitial (nothing to show)"); }
}

public static class GoogleMobileAd
{
	public static bool IsInterstitialReady { get { Console.WriteLine("GoogleMobileAd.IsInterstitialReady: no"); return false; } }
	public static void Init() { Console.WriteLine("GoogleMobileAd.Init"); }
	public static void StartInterstitialAd() { Console.WriteLine("GoogleMobileAd.StartInterstitialAd"); }
	public static void LoadInterstitialAd() { Console.WriteLine("GoogleMobileAd.LoadInterstitialAd"); }
	public static void ShowInterstitialAd() { Console.WriteLine("GoogleMobileAd.ShowInterstitialAd (nothing to show)"); }
}
