/*
 * Plain data shapes for server replies. Each *Data wrapper pairs a status flag with its payload,
 * which is a list of games, a single game or ad settings. GameAd holds a game's image and store
 * links and its version config, plus texture fields for its images.
 */
using UnityEngine;

public class GameAdData {
	public bool status;

	public GameAd[] data;
}

public class GameInfoData {
	public bool status;

	public GameAd data;
}

public class AdmobConfigData{
	public bool status;

	public AdmobConfig data;
}

[System.Serializable]
public class AdmobConfig {
	public bool bannerShow;
	public bool interShow;
	public int showType;
	public int interNumberShow;
	public int interTimeShow;
	public string bannerId;
	public string interId;
}

/// <summary>
/// Version details that a game entry carries: the version number, a forced-update switch, and a
/// message and url.
/// </summary>
public class GameConfig {
	public int version;
	public bool forceUpdate;
	public string message;
	public string url;
}

public class GameAd {
	public string _id;
	public string gameName;
	public string smallImageUrl;
	public string bigImageUrl;
	public string icon;
	public string url;
	public string gPlus;
	public GameConfig gameConfig;
	public bool adStatus;
	public bool isMoregame;
	public bool status;

	public Texture2D textureAdSmall;
	public Texture2D textureAdFull;
}

/// <summary>
/// Cross-promotion switches; until a config is set, Google Plus is off and interstitials are on.
/// </summary>
public class CrossAdsConfig {
	public bool googlePlus = false;
	public bool interShow = true;
}
