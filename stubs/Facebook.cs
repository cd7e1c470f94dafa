// Plain stand-in of the Facebook SDK (Facebook.Unity), a social service that is not rebuilt: it
// records and logs the app invites it is handed.
using System;
using UnityEngine;

namespace Facebook.Unity
{
	public static class FB
	{
		public static string AppId = "";

		public static class Mobile
		{
			public static Uri lastInvite;

			static Mobile ()
			{
				Host.resetting += () => lastInvite = null;
			}

			public static void AppInvite (Uri appLinkUrl, Uri previewImageUrl, Action<object> callback)
			{
				lastInvite = appLinkUrl;
				Debug.Log ("Facebook app invite: " + appLinkUrl);
			}
		}
	}
}
