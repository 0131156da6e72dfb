// Stand-in for the ad service (not the real ads SDK): shows nothing, prints an [ad] line.
using System;

public class GoogleAdsManager {

	public static readonly GoogleAdsManager Instance = new GoogleAdsManager ();
	public readonly RewardBasedVideo rewardBasedVideo = new RewardBasedVideo ();

	public void ShowInterstitial () {
		Console.WriteLine ("[ad] interstitial");
	}

	public void ShowRewardBasedVideo () {
		Console.WriteLine ("[ad] rewarded video");
	}

	public class RewardBasedVideo {
		/// <summary>
		/// Loaded unless a test's own call sets it not loaded.
		/// </summary>
		public bool loaded = true;

		public bool IsLoaded () {
			return loaded;
		}
	}
}
