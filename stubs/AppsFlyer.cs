// Plain stand-in of the AppsFlyer tracking SDK, a service that is not rebuilt: it keeps the
// settings it is given and logs each tracked launch.
using UnityEngine;

public static class AppsFlyer
{
	public static string key, appId;
	public static bool collectIMEI = true, collectAndroidID = true;
	public static int launches;

	public static void setAppsFlyerKey (string value) { key = value; }

	public static void setAppID (string value) { appId = value; }

	public static void setCollectIMEI (bool value) { collectIMEI = value; }

	public static void setCollectAndroidID (bool value) { collectAndroidID = value; }

	public static void trackAppLaunch ()
	{
		launches++;
		Debug.Log ("AppsFlyer launch tracked, key " + key + ", IMEI " + collectIMEI + ", Android ID " + collectAndroidID);
	}

	static AppsFlyer ()
	{
		Host.resetting += () => {
			key = appId = null;
			collectIMEI = collectAndroidID = true;
			launches = 0;
		};
	}
}
