// Stand-in for the game's ad SDK (not its code): it logs what it is asked to show. Removing the
// ads is stored in PlayerPrefs "Adds", the key that Gameplay_Script_Handler.showAds reads.
using UnityEngine;

namespace SelteMex
{
	public static class TenlogixAds
	{
		public static void logScreen(string screen) { Debug.Log("Ads: screen " + screen); }
		public static void getInterestitial(string placement) { Debug.Log("Ads: interstitial " + placement); }
		public static void getExitAd(string placement) { Debug.Log("Ads: exit ad " + placement); }
		public static void destroyBanners() { Debug.Log("Ads: banners destroyed"); }
		public static void sendAppInvite(string subject, string message) { Debug.Log("Ads: invite " + subject + " / " + message); }
		public static void onApplicationQuit() { Debug.Log("Ads: application quit"); }
		public static void onApplicationPause(bool isPaused) { Debug.Log("Ads: application pause " + isPaused); }
		public static void onApplicationResume() { Debug.Log("Ads: application resume"); }
		public static void removeAllAds() { PlayerPrefs.SetInt("Adds", 1); }
		public static bool areAllAdsRemoved() => PlayerPrefs.GetInt("Adds") == 1;
	}
}
