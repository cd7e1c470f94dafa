/*
 * Builds in code the objects each scene holds and the prefabs a level loads, wiring them by direct
 * references rather than by lookups. Register pairs each scene name with its builder and builds
 * the prefabs at once. Both Resources.Load and PoolUtils.Spawn can then find those prefabs by
 * name. Level depends on the order of its steps: Shop must run first, because the game manager
 * later looks up the Gold object by name.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host's part: what the scenes this run passes through hold, and the prefabs a level loads,
/// built in code with the game's own components (blank sprites, no art).
/// </summary>
public static class Scenes
{
	/// <summary>
	/// An object made with active false starts hidden. Program relies on this: it waits for
	/// DialogItem and WinButtons to turn up in GameObject.Find, and both are created inactive.
	/// </summary>
	public static GameObject Obj (string name, GameObject parent = null, string tag = "Untagged", bool active = true)
	{
		GameObject g = new GameObject (name);
		g.tag = tag;
		if (parent != null)
			g.transform.parent = parent.transform;
		g.SetActive (active);
		return g;
	}

	/// <summary>
	/// Always makes an active object, since Obj is called here with the default active flag.
	/// </summary>
	public static T Add<T> (string name, GameObject parent = null, string tag = "Untagged") where T : Component
	{
		return Obj (name, parent, tag).AddComponent<T> ();
	}

	/// <summary>
	/// gob is passed through unchanged. Callers hand it the dialog or panel the button belongs to,
	/// or null.
	/// </summary>
	public static ButtonController Button (string name, ButtonController.Method method, GameObject gob = null, GameObject parent = null)
	{
		ButtonController b = Add<ButtonController> (name, parent);
		b.methodName = method;
		b.gob = gob;
		return b;
	}

	/// <summary>
	/// The count is what matters. BonusController.SuperPower sets type 4, so the Bonus prefab needs
	/// Blank(5), giving indexes 0 to 4.
	/// </summary>
	public static Sprite[] Blank (int count)
	{
		return Enumerable.Range (0, count).Select (i => new Sprite ()).ToArray ();
	}

	// A text object that rolls its number, as the win dialog and the gold counter show them.
	static GameObject Roller (string name, GameObject parent, bool active)
	{
		GameObject g = Obj (name, parent, "Untagged", active);
		g.AddComponent<TextMesh> ();
		g.AddComponent<RollNumber> ();
		return g;
	}

	/// <summary>
	/// The AudioSource is added before T, so it is already on the object when T is added.
	/// </summary>
	public static T Sound<T> (string name) where T : Component
	{
		GameObject g = Obj (name);
		g.AddComponent<AudioSource> ();
		return g.AddComponent<T> ();
	}

	/// <summary>
	/// Prefabs runs now, not on a scene load, so Explosion, TakeBonus and Bullet are registered
	/// before Level or PlayerController asks for them.
	/// </summary>
	public static void Register ()
	{
		Host.Scene ("Home", Home);
		Host.Scene ("ChoseLevel", ChoseLevel);
		Host.Scene ("Loading", () => {
			Add<UnityEngine.UI.Image> ("Bar").gameObject.AddComponent<LoadingController> ();
		});
		Host.Scene ("Level", Level);
		Prefabs ();
	}

	static void Home ()
	{
		// The MainCamera tag is what Camera.main filters on.
		Add<Camera> ("Main Camera", null, "MainCamera").gameObject.AddComponent<CameraFollow> ();
		Button ("Play", ButtonController.Method.Play);
	}

	// Shared by every scene that spends or shows gold.
	public static void Shop ()
	{
		// txtMesh points at the TextMesh that Roller added. Level later fetches this same object
		// with GameObject.Find("Gold").
		GoldInapp gold = Roller ("Gold", null, true).AddComponent<GoldInapp> ();
		gold.txtMesh = gold.GetComponent<TextMesh> ();
		DialogConfirm confirm = Obj ("DialogConfirm").AddComponent<DialogConfirm> ();
		confirm.transform.position = new Vector3 (0, 20);
		confirm.txtMesh = confirm.gameObject.AddComponent<TextMesh> ();
		Obj ("DialogInapp").AddComponent<DialogInapp> ().transform.position = new Vector3 (0, 20);
	}

	static void ChoseLevel ()
	{
		Shop ();
		GameObject marker = Obj ("Marker");
		GameObject title = Obj ("Title");
		Add<TextMesh> ("TitleText", title);
		// DialogItem starts inactive, with the three item buttons, StartGame and Close as its
		// children.
		DialogItemManager items = Obj ("DialogItem", null, "Untagged", false).AddComponent<DialogItemManager> ();
		items.life = Button ("Life", ButtonController.Method.ActiveLife, null, items.gameObject).gameObject;
		items.powerUp = Button ("Power", ButtonController.Method.ActivePower, null, items.gameObject).gameObject;
		items.superPower = Button ("Super", ButtonController.Method.ActiveSuper, null, items.gameObject).gameObject;
		foreach (GameObject item in new [] { items.life, items.powerUp, items.superPower })
			item.AddComponent<SpriteRenderer> ();
		Button ("StartGame", ButtonController.Method.StartGame, null, items.gameObject);
		Button ("Close", ButtonController.Method.ClosePopup, items.gameObject, items.gameObject);
		GameObject map = Obj ("Map");
		// Six map entries, each at y = 150 × level in Map's space, so Level 3 sits at y 450. All
		// of them share one marker, one title and the item dialog.
		for (int level = 1; level <= 6; level++) {
			LevelItem item = Add<LevelItem> ("Level " + level, map);
			item.gameObject.AddComponent<UnityEngine.UI.Image> ();
			item.transform.localPosition = new Vector3 (0, 150 * level);
			item.level = level;
			item.obMove = marker;
			item.titleLevel = title;
			item.custom = items.gameObject;
		}
	}

	static void Level ()
	{
		Shop ();
		Add<Camera> ("Main Camera", null, "MainCamera");
		// The Score tag is how Program.Hits finds this component to print the score.
		Score score = Add<Score> ("Score", null, "Score");
		score.mesh = score.gameObject.AddComponent<TextMesh> ();
		Sound<SoundFollow> ("StoneKill");
		Sound<SoundFollow> ("ChickenKill");
		TimeController time = Add<TimeController> ("Time");
		time.mesh = time.gameObject.AddComponent<TextMesh> ();
		Add<LevelChontroller> ("LevelNumber").mesh = Add<TextMesh> ("LevelText");
		Add<GPSManager> ("GPSManager").LeaderBoards = new List<string> { "levels", "scores" };

		GameObject ship = Obj ("Player", null, "Player");
		ship.transform.position = new Vector3 (0, -4);
		ship.AddComponent<Collider2D> ();
		ship.AddComponent<PlayerController> ();
		Player player = ship.AddComponent<Player> ();
		// Only Ship0 starts active; Ship1 and Ship2 are created inactive.
		player.playerType = new [] { Obj ("Ship0", ship), Obj ("Ship1", ship, "Untagged", false), Obj ("Ship2", ship, "Untagged", false) };
		player.safeZone = Obj ("SafeZone", ship, "Untagged", false);
		// These loads return the prefabs registered by Prefabs, which is why the casts to
		// GameObject hold.
		player.explo = (GameObject)Resources.Load ("Explosion");
		player.exTakeBonus = (GameObject)Resources.Load ("TakeBonus");

		GameObject ui = Obj ("UI");
		// The panel starts hidden. Pause sits under UI and Resume inside the panel, and both are
		// given the panel.
		GameObject pause = Obj ("PausePanel", ui, "Untagged", false);
		Button ("Pause", ButtonController.Method.Pause, pause, ui);
		Button ("Resume", ButtonController.Method.Resume, pause, pause);

		DialogWinController win = Add<DialogWinController> ("DialogWin");
		// Deactivated after AddComponent, so the dialog and its inactive rollers and buttons stay
		// hidden until it is shown.
		win.gameObject.SetActive (false);
		win.obScore = Roller ("WinScore", win.gameObject, false);
		win.obTime = Roller ("WinTime", win.gameObject, false);
		win.obBonusScore = Roller ("WinBonus", win.gameObject, false);
		win.obTotalScore = Roller ("WinTotal", win.gameObject, false);
		win.obHighScore = Roller ("WinHighScore", win.gameObject, false);
		// Only this roller rolls on enable: Roll(0, saved, 0) has a time of 0, so its first Update
		// shows the saved high score at once.
		win.obHighScore.GetComponent<RollNumber> ().isHighScore = true;
		win.ui = Obj ("WinButtons", win.gameObject, "Untagged", false);
		Button ("NextLevel", ButtonController.Method.NextLevel, null, win.ui);
		win.score = score;
		win.time = time;

		GameObject lose = Obj ("DialogLose", null, "Untagged", false);
		Button ("Relife", ButtonController.Method.Relife, lose, lose);
		Button ("Replay", ButtonController.Method.Replay, null, lose);

		GameManager manager = Add<GameManager> ("GameManager");
		manager.dialogWin = win.gameObject;
		manager.dialogLose = lose;
		manager.player = ship;
		// This lookup works only because Shop ran at the top of Level and left an active Gold
		// object.
		manager.goldObj = GameObject.Find ("Gold");
		manager.uiObj = ui;
	}

	static void Prefabs ()
	{
		Host.Prefab ("Explosion", Obj ("Explosion"));
		Host.Prefab ("TakeBonus", Obj ("TakeBonus"));
		GameObject level = Host.Prefab ("Level1", Obj ("Level1"));
		LevelManager waves = level.AddComponent<LevelManager> ();
		waves.level = 1;
		waves.waveLength = 1;
		// WaveTitle is the object whose tk2dTextMesh text Program prints as the wave.
		waves.titleWave = Obj ("WaveTitle", level, "Untagged", false);
		waves.titleWave.AddComponent<tk2dTextMesh> ();

		SpawnRock spawn = Host.Prefab ("Level1-1", Obj ("Level1-1")).AddComponent<SpawnRock> ();
		spawn.nameData = "Level1-1";
		// Rocks appear at y 8. Program.Hits skips stones above y 5, so a rock takes a bullet only
		// once it is at or below y 5.
		spawn.posSpawn = new Vector3 (0, 8);

		GameObject rock = Host.Prefab ("Rock", Obj ("Rock"));
		rock.AddComponent<SpriteRenderer> ();
		Stone stone = rock.AddComponent<Stone> ();
		stone.sprites = Blank (6);
		stone.bCol2D = new [] { rock.AddComponent<Collider2D> (), rock.AddComponent<Collider2D> (), rock.AddComponent<Collider2D> () };
		stone.effectSub = new [] { Obj ("Effect1", rock, "Untagged", false), Obj ("Effect2", rock, "Untagged", false), Obj ("Effect3", rock, "Untagged", false) };

		GameObject bonus = Host.Prefab ("Bonus", Obj ("Bonus", null, "bonus"));
		bonus.AddComponent<SpriteRenderer> ();
		bonus.AddComponent<Collider2D> ();
		bonus.AddComponent<BonusController> ().sprites = Blank (5);

		GameObject bullet = Host.Prefab ("Bullet", Obj ("Bullet", null, "bull"));
		bullet.AddComponent<SpriteRenderer> ();
		// The Rigidbody2D is what lets the host move the bullet by its velocity every frame.
		bullet.AddComponent<Rigidbody2D> ();
		BulletController shot = bullet.AddComponent<BulletController> ();
		shot.imageBull = Blank (3);
		shot.coll = new [] { bullet.AddComponent<Collider2D> (), bullet.AddComponent<Collider2D> (), bullet.AddComponent<Collider2D> () };
	}
}
