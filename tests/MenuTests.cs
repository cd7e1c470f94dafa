/*
 * Exercises the game's menu flow end to end. Each test seeds PlayerPrefs or static fields, then
 * builds objects inside Host.Build or loads a scene. It advances frames with Host.Run, clicks
 * buttons by name, and checks the active scene, gold, item flags, dialog heights and audio state.
 * Order inside a test matters. Dialogs are checked at their open height of 0 only after twenty
 * frames have run, and some later steps depend on state left by earlier clicks.
 */
using DG.Tweening;
using OnePF;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Method = ButtonController.Method;

public class MenuTests : GameTest
{
	/// <summary>
	/// Gold is set to 5 before boot but reads 0 afterwards, while "Begin" becomes 1. This shows the
	/// first start wipes saved prefs. Loading Home again with gold 5 keeps the 5, so the wipe does
	/// not repeat. The entry object must survive into Home, and the camera aspect must be 0.5625.
	/// </summary>
	[Fact]
	public void BootKeepsTheEntryOpensHomeAndWipesPrefsOnlyOnce ()
	{
		Scenes.Register ();
		PlayerPrefs.SetInt ("Gold", 5);
		ItemManager entry = null;
		Host.Build (() => entry = Scenes.Add<ItemManager> ("Entry"));
		Host.Run (2);
		Assert.Equal ("Home", Scene);
		Assert.True (entry.gameObject.activeInHierarchy);
		Assert.Equal (0.5625f, Camera.main.aspect);
		Assert.Equal (1, PlayerPrefs.GetInt ("Begin"));
		Assert.Equal (0, Gold);
		PlayerPrefs.SetInt ("Gold", 5);
		SceneManager.LoadScene ("Home");
		Host.Run (2);
		Assert.Equal (5, Gold);
	}

	/// <summary>
	/// Each row pairs a button method with the scene it must load and the interstitials it must
	/// show. For example, Home shows one ad but HomeNotAds shows none, and Replay and NextLevel
	/// both reach Loading with one ad.
	/// </summary>
	[Theory]
	[InlineData (Method.Play, "ChoseLevel", 0)]
	[InlineData (Method.ChoseLevel, "ChoseLevel", 0)]
	[InlineData (Method.StartGame, "Loading", 0)]
	[InlineData (Method.Home, "Home", 1)]
	[InlineData (Method.HomeNotAds, "Home", 0)]
	[InlineData (Method.Replay, "Loading", 1)]
	[InlineData (Method.NextLevel, "Loading", 1)]
	public void MenuButtonsLoadTheirScenes (Method method, string scene, int interstitials)
	{
		Host.Build (() => Scenes.Button ("Button", method));
		AdmobManager ads = Singleton<AdmobManager>.Instance;
		Click ("Button");
		Host.Run (1);
		Assert.Equal (scene, Scene);
		Assert.Equal (interstitials, ads.interstitialsShown);
	}

	[Fact]
	public void NextLevelStopsAtTheLastLevelAndExitQuits ()
	{
		// Level 36 is treated as the last level here. Clicking Next must leave it unchanged and
		// still end up in Home.
		GameManager.levelScene = 36;
		ButtonHomeController home = null;
		Host.Build (() => {
			Scenes.Button ("Next", Method.NextLevel);
			Scenes.Button ("Exit", Method.ExitGame);
			home = Scenes.Add<ButtonHomeController> ("HomeButtons");
		});
		Click ("Next");
		Click ("Exit");
		Host.Run (1);
		Assert.Equal (36, GameManager.levelScene);
		Assert.Equal ("Home", Scene);
		Assert.True (Application.quitRequested);
		// StartGame is called on the home controller directly, after the quit request, to check it
		// opens the level map.
		home.StartGame ();
		Host.Run (1);
		Assert.Equal ("ChoseLevel", Scene);
	}

	/// <summary>
	/// Escape slides the confirm dialog from 20 down to 0 over twenty frames and shows the quit
	/// question. No sends it back to 20 within the click, without a frame, and does not quit. Yes
	/// requests quit. With type set to 1, the same back button loads Home instead of asking.
	/// </summary>
	[Fact]
	public void EscapeAsksBeforeQuittingAndThePopupButtonsAnswer ()
	{
		EventBackButton back = null;
		Host.Build (() => {
			Scenes.Shop ();
			back = Scenes.Add<EventBackButton> ("Back");
			Scenes.Button ("Yes", Method.YesPopup, GameObject.Find ("DialogConfirm"));
			Scenes.Button ("No", Method.NoPopup, GameObject.Find ("DialogConfirm"));
		});
		Transform dialog = GameObject.Find ("DialogConfirm").transform;
		Host.Run (1);
		Input.released = KeyCode.Escape;
		Host.Run (20);
		Assert.Equal (0, dialog.position.y);
		Assert.Equal ("Do you want to quit \n the game?", Text ("DialogConfirm"));
		Click ("No");
		Assert.Equal (20, dialog.position.y);
		Assert.False (Application.quitRequested);
		Input.released = KeyCode.Escape;
		Host.Run (20);
		Click ("Yes");
		Assert.True (Application.quitRequested);
		Assert.Equal (20, dialog.position.y);
		back.type = 1;
		Input.released = KeyCode.Escape;
		Host.Run (1);
		Assert.Equal ("Home", Scene);
	}

	/// <summary>
	/// The panel and both off markers start inactive while the music source is playing. Toggling
	/// Sound and Music shows both markers, saves Sound as 1 and stops the music. While sound is
	/// off, PlaySound leaves the click source silent. Toggling Sound again hides its marker and
	/// lets the click play.
	/// </summary>
	[Fact]
	public void SettingsOpenAndSoundAndMusicToggleWithTheirOffMarkers ()
	{
		GameObject panel = null, soundOff = null, musicOff = null;
		SoundFollow music = null, click = null;
		Host.Build (() => {
			panel = Scenes.Obj ("Panel", null, "Untagged", false);
			soundOff = Scenes.Obj ("SoundOff", null, "Untagged", false);
			musicOff = Scenes.Obj ("MusicOff", null, "Untagged", false);
			Scenes.Button ("Setting", Method.Setting, panel);
			Scenes.Button ("Close", Method.ClosePopup, panel);
			Scenes.Button ("Sound", Method.Sound, soundOff);
			Scenes.Button ("Music", Method.Music, musicOff);
			music = Scenes.Sound<SoundFollow> ("Song");
			music.musicNotSound = true;
			click = Scenes.Sound<SoundFollow> ("Click");
		});
		Host.Run (1);
		Click ("Setting");
		Assert.True (panel.activeSelf);
		Assert.False (soundOff.activeSelf || musicOff.activeSelf);
		Assert.True (music.GetComponent<AudioSource> ().isPlaying);
		Click ("Sound");
		Click ("Music");
		Host.Run (1);
		Assert.True (soundOff.activeSelf && musicOff.activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("Sound"));
		Assert.False (music.GetComponent<AudioSource> ().isPlaying);
		click.PlaySound ();
		Assert.False (click.GetComponent<AudioSource> ().isPlaying);
		Click ("Sound");
		Host.Run (1);
		Assert.False (soundOff.activeSelf);
		click.PlaySound ();
		Assert.True (click.GetComponent<AudioSource> ().isPlaying);
		Click ("Close");
		Assert.False (panel.activeSelf);
	}

	/// <summary>
	/// With level 4 saved, level 5 is dimmed to alpha 0.3, the title reads 4 and is parented under
	/// Level 4's button. After 100 frames the map has scrolled to y -6 within three decimals.
	/// Clicking the locked level 5 leaves levelScene at 1 and opens no item dialog. Level 2 sets
	/// levelScene to 2, opens DialogItem and puts the marker at its height.
	/// </summary>
	[Fact]
	public void LevelMapOpensUnlockedLevelsOnly ()
	{
		PlayerPrefs.SetInt ("Level", 4);
		Load ("ChoseLevel");
		Assert.Equal (0.3f, Find<Image> ("Level 5").color.a);
		Assert.Equal ("4", Text ("TitleText"));
		Assert.Equal (GameObject.Find ("Level 4").transform, GameObject.Find ("Title").transform.parent);
		Host.Run (100);
		Assert.Equal (-6, GameObject.Find ("Map").transform.position.y, 3);
		Click ("Level 5");
		Host.Run (101);
		Assert.Equal (1, GameManager.levelScene);
		Assert.Null (GameObject.Find ("DialogItem"));
		Click ("Level 2");
		Host.Run (101);
		Assert.Equal (2, GameManager.levelScene);
		Assert.NotNull (GameObject.Find ("DialogItem"));
		Assert.Equal (GameObject.Find ("Level 2").transform.position.y, GameObject.Find ("Marker").transform.position.y);
	}

	/// <summary>
	/// From 10000 gold, Life costs 8000 and a second click refunds it. With Life bought again, the
	/// 2000 left is too little for Power. Power stays off, and the confirm dialog offers the shop,
	/// whose Yes opens the in-app dialog. Close then drops Life and restores 10000. Super costs
	/// 2000 and is kept when the game starts, so 10000 - 2000 = 8000.
	/// </summary>
	[Fact]
	public void ItemsAreBoughtRefundedOrOfferTheShop ()
	{
		PlayerPrefs.SetInt ("Gold", 10000);
		Load ("ChoseLevel");
		// The Level 1 item panel is switched on directly so its item buttons can be clicked
		// without going through the map.
		Find<LevelItem> ("Level 1").custom.SetActive (true);
		Click ("Life");
		Assert.True (ItemManager.life);
		Assert.Equal (2000, Gold);
		Click ("Life");
		Assert.False (ItemManager.life);
		Assert.Equal (10000, Gold);
		Click ("Life");
		Click ("Power");
		Assert.False (ItemManager.powerUp);
		Assert.Equal (2000, Gold);
		Host.Run (20);
		Assert.Equal ("Not enough gold.\n Buy more?", Text ("DialogConfirm"));
		Singleton<DialogConfirm>.Instance.OnClickYes ();
		Host.Run (20);
		Assert.Equal (0, GameObject.Find ("DialogInapp").transform.position.y);
		Click ("Close");
		Assert.False (ItemManager.life);
		Assert.Equal (10000, Gold);
		Find<LevelItem> ("Level 1").custom.SetActive (true);
		Click ("Super");
		Click ("StartGame");
		Host.Run (1);
		Assert.Equal ("Loading", Scene);
		Assert.True (ItemManager.superPower);
		Assert.Equal (8000, Gold);
	}

	[Fact]
	public void LoadingOpensTheLevelWithItsProgress ()
	{
		Scenes.Register ();
		SceneManager.LoadScene ("Loading");
		Host.Run (1);
		// The bar is taken from the Loading scene before the next frame loads Level, and it still
		// reads 0 afterwards.
		Image bar = Find<Image> ("Bar");
		Host.Run (1);
		Assert.Equal ("Level", Scene);
		Assert.Equal (0, bar.fillAmount);
	}

	[Fact]
	public void PauseStopsTimeUntilResume ()
	{
		Load ("Level");
		// The state is forced to Playing, and Escape pauses again only after Resume.
		GameManager.state = GameManager.State.Playing;
		Click ("Pause");
		Assert.True (GameObject.Find ("PausePanel").activeSelf);
		Assert.Equal (0, Time.timeScale);
		Click ("Resume");
		Assert.Null (GameObject.Find ("PausePanel"));
		Assert.Equal (1, Time.timeScale);
		Input.released = KeyCode.Escape;
		Host.Run (1);
		Assert.Equal (0, Time.timeScale);
	}

	/// <summary>
	/// The gold label starts at 500. A purchase without a prepared success shows the failure text
	/// and leaves gold alone. After LetNextPurchaseSucceed, the next Buy shows success and adds the
	/// button's 100 coins, so the label reads 600. It also closes the in-app dialog back to 20 and
	/// consumes the "coins" sku.
	/// </summary>
	[Fact]
	public void ShopPurchasesGrantCoinsOnlyWhenPaid ()
	{
		PlayerPrefs.SetInt ("Gold", 500);
		InappButton buy = null;
		Host.Build (() => {
			Scenes.Shop ();
			Scenes.Button ("InApp", Method.InApp);
			buy = Scenes.Add<InappButton> ("Buy");
			buy.sku = "coins";
			buy.coin = 100;
		});
		Host.Run (1);
		Assert.Equal ("500", Text ("Gold"));
		Click ("InApp");
		Host.Run (20);
		Assert.Equal (0, GameObject.Find ("DialogInapp").transform.position.y);
		Click ("Buy");
		Assert.Equal ("Payment Fail!", Text ("DialogConfirm"));
		Assert.Equal (500, Gold);
		string consumed = null;
		OpenIABEventManager.consumePurchaseSucceededEvent += p => consumed = p.Sku;
		OpenIAB.LetNextPurchaseSucceed ();
		Click ("Buy");
		Host.Run (30);
		Assert.Equal ("Payment Success!", Text ("DialogConfirm"));
		Assert.Equal ("600", Text ("Gold"));
		Assert.Equal (20, GameObject.Find ("DialogInapp").transform.position.y);
		Assert.Equal ("coins", consumed);
	}

	[Fact]
	public void AdSettingsDefaultToNoGooglePlusAndInterstitials ()
	{
		Assert.False (SingletonGame<GameContext>.Instance.IsGooglePlus ());
		Assert.True (SingletonGame<GameContext>.Instance.IsShowInter ());
	}
}
