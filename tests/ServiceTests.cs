/*
 * Checks the platform services and the editor wave tool. In each test, component fields are set
 * inside Host.Build, a frame is run, and the outcome is read from what the Play Games, Facebook,
 * AppsFlyer and RenbeDor classes recorded, or from the JSON file written to disk.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Facebook.Unity;
using GooglePlayGames;
using LitJson;
using RenbeDor;
using UnityEngine;
using Xunit;

public class ServiceTests : GameTest
{
	/// <summary>
	/// Before sign-in, posting a level or unlocking an achievement records nothing. Clicking Board
	/// signs in. Then level 3 goes to the first board, "levels", and the saved high scores are
	/// summed for "scores", so 100 + 50 = 150. The achievement is reported at 100.
	/// </summary>
	[Fact]
	public void LeaderboardsSignInAndTakeScoresOnlyWhenSignedIn ()
	{
		GPSManager gps = null;
		Host.Build (() => {
			gps = Scenes.Add<GPSManager> ("GPS");
			gps.LeaderBoards = new List<string> { "levels", "scores" };
			Scenes.Button ("Board", ButtonController.Method.LeadBoard);
		});
		PlayerPrefs.SetInt ("HighScore1", 100);
		PlayerPrefs.SetInt ("HighScore36", 50);
		PlayGamesPlatform.Activate ();
		gps.PutLevel (3);
		gps.UnLockAchievement ("first", null);
		Assert.Empty (PlayGamesPlatform.Instance.scores);
		Assert.Empty (PlayGamesPlatform.Instance.achievements);
		Click ("Board");
		Assert.True (PlayGamesPlatform.Instance.IsAuthenticated ());
		gps.PutLevel (3);
		gps.PutHighestScore ();
		gps.UnLockAchievement ("first", null);
		Assert.Equal (3, PlayGamesPlatform.Instance.scores ["levels"]);
		Assert.Equal (150, PlayGamesPlatform.Instance.scores ["scores"]);
		Assert.Equal (100, PlayGamesPlatform.Instance.achievements ["first"]);
	}

	[Fact]
	public void PlayGamesStartsAndSignsInWhenSetTo ()
	{
		Host.Build (() => {
			GPSManager gps = Scenes.Add<GPSManager> ("GPS");
			// With both flags set, the first frame makes Play Games the active Social platform and
			// signs in.
			gps.IsActive = gps.IsAuthenticate = true;
		});
		Host.Run (1);
		Assert.Same (PlayGamesPlatform.Instance, Social.Active);
		Assert.True (PlayGamesPlatform.Instance.IsAuthenticated ());
	}

	/// <summary>
	/// Starting with both init flags launches RenbeDor and AppsFlyer with the given key, IMEI and
	/// Android ID collection off, and exactly one launch. The invite link follows whatever AppId is
	/// current at each call. This is checked through the button, the home controller and the
	/// Facebook manager in turn.
	/// </summary>
	[Fact]
	public void InvitesAndTrackingGoThroughTheServices ()
	{
		FB.AppId = "42";
		FBManager fb = null;
		ButtonHomeController home = null;
		Host.Build (() => {
			fb = Scenes.Add<FBManager> ("FB");
			fb.InitFacebook = fb.InitAdFlyer = true;
			fb.adFlyerKey = "key";
			home = Scenes.Add<ButtonHomeController> ("Home");
			Scenes.Button ("Invite", ButtonController.Method.Invite);
		});
		Host.Run (1);
		Assert.True (RenbeDorMain.Instance.started);
		Assert.Equal ("key", AppsFlyer.key);
		Assert.False (AppsFlyer.collectIMEI || AppsFlyer.collectAndroidID);
		Assert.Equal (1, AppsFlyer.launches);
		Click ("Invite");
		Assert.Equal ("https://fb.me/42", FB.Mobile.lastInvite.ToString ());
		FB.AppId = "7";
		home.InviteFB ();
		Assert.Equal ("https://fb.me/7", FB.Mobile.lastInvite.ToString ());
		FB.AppId = "8";
		fb.InviteFriend ();
		Assert.Equal ("https://fb.me/8", FB.Mobile.lastInvite.ToString ());
	}

	[Fact]
	public void WaveToolWritesItsStonesAsJson ()
	{
		Application.dataPath = Directory.CreateTempSubdirectory ().FullName;
		string file = Path.Combine (Application.dataPath, "DataRockWave", "Wave");
		Directory.CreateDirectory (Path.GetDirectoryName (file));
		// A stale file is written first so the test proves the tool overwrites it.
		File.WriteAllText (file, "old");
		Host.Build (() => {
			GameObject wave = Scenes.Obj ("Wave");
			Stone stone = Scenes.Add<Stone> ("Stone", wave);
			stone.transform.localPosition = new Vector3 (1.5f, 14);
			stone.percentBonus = 100;
			stone.dropBonus = true;
			stone.pointForDie = 30;
			stone.hp = 4;
			stone.speed = 2;
			wave.AddComponent<CreateDataRock> ();
		});
		Host.Run (1);
		JsonData data = JsonMapper.ToObject (File.ReadAllText (file));
		Assert.Equal (1, data.Count);
		// The stone's x, bonus, drop flag, points, hp and speed come from the setup above. Type 20
		// and delay 3 are filled in by the tool, not by this test.
		Assert.Equal ("1.5 100 True 30 20 4 2 3", string.Join (" ", new [] { "x", "percentDrop", "isDrop", "point", "type", "hp", "speed", "delayTime" }
			.Select (k => data [0] [k].ToString ())));
		// The temporary data folder is removed so later tests start without it.
		Directory.Delete (Application.dataPath, true);
	}
}
