/*
 * Sets up third-party services when the component starts, each behind its own flag: RenbeDorMain
 * is initialized for Facebook, and AppsFlyer gets its key and app id, has IMEI and Android ID
 * collection turned off, and then reports the launch. InviteFriend forwards to RenbeDorFB.
 */
using UnityEngine;
using System.Collections.Generic;
using RenbeDor;

public class FBManager : SingletonGame<FBManager> {

	public bool InitFacebook;
	public bool InitAdFlyer;
	public string googleProject;

	[Header("AdFlyer Settings")]
	public string adFlyerKey;
	// Use this for initialization
	void Start () {
		if (InitFacebook)
			RenbeDorMain.Instance.Init ();
		// The key, the app id and both collection switches are all set before trackAppLaunch,
		// which is the last call.
		if (InitAdFlyer) {
			AppsFlyer.setAppsFlyerKey (adFlyerKey);
			AppsFlyer.setAppID ("YOUR_APPSFLYER_APP_ID");
			AppsFlyer.setCollectIMEI(false);
			AppsFlyer.setCollectAndroidID(false);
			AppsFlyer.trackAppLaunch ();
		}
	}

	public void InviteFriend() {
		RenbeDorFB.Instance.InviteFB ();
	}

	public void PostFeed(string message, string name, string description, string link, string picture) {
	}

	private static void HandleNotification(string message, Dictionary<string, object> additionalData, bool isActive) {
	}
}
