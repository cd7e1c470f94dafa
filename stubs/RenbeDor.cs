// Plain stand-in of the maker's own SDK (RenbeDor), which is not to be had: it starts the Facebook
// stand-in and hands invites on to it.
using System;
using Facebook.Unity;
using UnityEngine;

namespace RenbeDor
{
	public class RenbeDorMain
	{
		public static readonly RenbeDorMain Instance = new RenbeDorMain ();
		public bool started;

		static RenbeDorMain ()
		{
			Host.resetting += () => Instance.started = false;
		}

		public void Init ()
		{
			started = true;
			Debug.Log ("Facebook started");
		}
	}

	public class RenbeDorFB
	{
		public static readonly RenbeDorFB Instance = new RenbeDorFB ();

		// The invite link is made from the app id.
		public void InviteFB ()
		{
			FB.Mobile.AppInvite (new Uri ("https://fb.me/" + FB.AppId), null, null);
		}
	}

	public static class BF
	{
		public static void InviteFB ()
		{
			RenbeDorFB.Instance.InviteFB ();
		}
	}
}
