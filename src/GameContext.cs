/*
 * Holds session flags. Each getter creates a default CrossAdsConfig when none is set, so it
 * returns false for Google Plus and true for interstitials.
 */
using UnityEngine;

public class GameContext : SingletonGame<GameContext> {
	public CrossAdsConfig crossAdConfig { get; set; }

	public bool HasShowUpgradeVersion { get; set; }

	public bool IsGooglePlus() {
		if (crossAdConfig == null) {
			crossAdConfig = new CrossAdsConfig ();
			crossAdConfig.googlePlus = false;
		}
		return crossAdConfig.googlePlus;
	}

	public bool IsShowInter() {
		if (crossAdConfig == null) {
			crossAdConfig = new CrossAdsConfig();
			crossAdConfig.interShow = true;
		}
		return crossAdConfig.interShow;
	}
}
