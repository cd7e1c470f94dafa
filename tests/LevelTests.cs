using System.Collections.Generic;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Method = ButtonController.Method;

public class LevelTests : GameTest
{
	static Stone Rock (bool isDrop, int percent)
	{
		Stone rock = PoolUtils.Spawn<Stone> ("Rock", Vector3.zero, Quaternion.identity);
		rock.SetInfo (1, 1, 2, isDrop, percent, 100);
		return rock;
	}

	static int Bonuses {
		// FindObjectsOfType reaches only active objects, so bonuses that were turned off are not
		// counted.
		get { return Object.FindObjectsOfType (typeof (BonusController)).Length; }
	}

	[Fact]
	public void LevelPlaysItsWavesFromTheDataToTheWin ()
	{
		Scenes.Register ();
		// Host.Clone copies public and [SerializeField] fields, so edits to a registered prefab,
		// here nameData and waveLength, reach the clones a scene load makes later.
		SpawnRock second = Host.Prefab ("Level1-2", Scenes.Obj ("Level1-2")).AddComponent<SpawnRock> ();
		second.nameData = "Level1-1";
		((GameObject)Resources.Load ("Level1")).GetComponent<LevelManager> ().waveLength = 2;
		SceneManager.LoadScene ("Level");
		Host.Run (12);
		Assert.Equal (GameManager.State.StartGame, GameManager.state);
		Assert.Equal ("1", Text ("LevelText"));
		List<string> titles = new List<string> ();
		HashSet<float> spawned = new HashSet<float> ();
		// At most 400 frames of 0.1 s, 40 s of play, so a level that never wins ends the loop and
		// fails the next assertion; each frame records new wave titles in the order seen and the x
		// of every active rock.
		for (int i = 0; i < 400 && GameManager.state != GameManager.State.Win; i++) {
			Host.Run (1, 0.1f);
			tk2dTextMesh title = Object.FindObjectOfType (typeof (tk2dTextMesh)) as tk2dTextMesh;
			if (title != null && !titles.Contains (title.text))
				titles.Add (title.text);
			foreach (Stone rock in Object.FindObjectsOfType (typeof (Stone)))
				spawned.Add (rock.transform.position.x);
		}
		Assert.Equal (GameManager.State.Win, GameManager.state);
		Assert.Equal (new [] { "1/2", "2/2" }, titles);
		Assert.Equal (new [] { -1.5f, 0, 1.5f }, spawned.OrderBy (x => x));
		Assert.InRange (Singleton<TimeController>.Instance.timebonus, 18, 23);
		Assert.Null (SpawnRock.loadData ("Missing"));
	}

	[Fact]
	public void ShipFiresPooledBulletsAndHitsKill ()
	{
		Load ("Level");
		GameManager.state = GameManager.State.Playing;
		Host.Run (11);
		BulletController bullet = (BulletController)Object.FindObjectOfType (typeof (BulletController));
		Assert.Equal (1, bullet.dmg);
		Assert.Equal (10, bullet.GetComponent<Rigidbody2D> ().velocity.y);
		Input.mouseHeld = true;
		Input.mousePosition = new Vector3 (1, -2);
		Host.Run (1);
		Assert.Equal (new Vector3 (1, -2), GameObject.Find ("Player").transform.position);
		GameManager.state = GameManager.State.Pause;
		Host.Run (60);
		Assert.False (bullet.gameObject.activeSelf);

		GameManager.state = GameManager.State.Playing;
		Stone rock = PoolUtils.Spawn<Stone> ("Rock", Vector3.zero, Quaternion.identity);
		rock.SetInfo (1, 2, 2, false, 0, 100);
		Assert.False (Hit (rock.gameObject).gameObject.activeSelf);
		Assert.Equal (1, rock.hp);
		Hit (rock.gameObject);
		Assert.False (rock.gameObject.activeSelf);
		Assert.Equal (100, Find<Score> ("Score").score);
		Assert.True (Find<AudioSource> ("StoneKill").isPlaying);
		// The killed rock was turned off, so the next spawn from the pool is expected to hand back
		// that same instance.
		Assert.Same (rock, Rock (false, 0));

		EggController egg = Scenes.Add<EggController> ("Egg");
		egg.hp = 1;
		egg.point = 10;
		egg.chicken = Scenes.Obj ("Chicken");
		Stone chicken = Scenes.Add<Stone> ("ChickenRock");
		chicken.chicken = true;
		chicken.hp = 1;
		chicken.pointForDie = 5;
		Scenes.Obj ("Comb", chicken.gameObject);
		Scenes.Obj ("Feet", chicken.gameObject);
		Enemy enemy = Scenes.Add<Enemy> ("Enemy");
		enemy.gameObject.AddComponent<UbhSpaceship> ();
		enemy.hp = 1;
		enemy.pointForDie = 50;
		Scenes.Obj ("Body", enemy.gameObject);
		Scenes.Obj ("Wings", enemy.gameObject);
		// One frame so the new behaviours' Start runs; after the three hits another frame lets the
		// queued destructions happen.
		Host.Run (1);
		Hit (egg.gameObject);
		Hit (chicken.gameObject);
		Hit (enemy.gameObject);
		Host.Run (1);
		Assert.True (egg == null && chicken == null && enemy == null);
		Assert.NotNull (GameObject.Find ("Chicken(Clone)"));
		// 165 is the earlier 100 plus the egg's 10, the chicken rock's 5 and the enemy's 50.
		Assert.Equal (165, Find<Score> ("Score").score);
		Assert.True (Find<AudioSource> ("ChickenKill").isPlaying);
	}

	[Fact]
	public void KillsDropBonusesThatThePlayerPicksUp ()
	{
		Load ("Level");
		GameManager.state = GameManager.State.Playing;
		ItemManager.powerUp = true;
		Hit (Rock (false, 0).gameObject);
		BonusController bonus = (BonusController)Object.FindObjectOfType (typeof (BonusController));
		Assert.Equal (3, bonus.type);
		Assert.False (ItemManager.powerUp);
		float y = bonus.transform.position.y;
		Host.Run (10);
		Assert.True (bonus.transform.position.y < y);
		Host.Run (200);
		Assert.False (bonus.gameObject.activeSelf);

		Hit (Rock (false, 100).gameObject);
		Assert.Equal (0, Bonuses);
		// With isDrop on but percent 0, dropBonus must stay off across 1000 rocks, just as percent
		// 100 with isDrop off gave no bonus above.
		for (int i = 0; i < 1000; i++)
			Assert.False (Rock (true, 0).dropBonus);
		Hit (Rock (true, 100).gameObject);
		bonus = (BonusController)Object.FindObjectOfType (typeof (BonusController));
		Assert.Equal (4, bonus.type);

		GameObject ship = GameObject.Find ("Player");
		PlayerController weapon = ship.GetComponent<PlayerController> ();
		ship.SendMessage ("OnTriggerEnter2D", bonus.GetComponent<Collider2D> ());
		Assert.True (weapon.super);
		Assert.False (bonus.gameObject.activeSelf);
		bonus = PoolUtils.Spawn<BonusController> ("Bonus", Vector3.zero, Quaternion.identity);
		bonus.SetType (1);
		ship.SendMessage ("OnTriggerEnter2D", bonus.GetComponent<Collider2D> ());
		Assert.Equal (1, weapon.typeBull);
		Assert.True (GameObject.Find ("Ship1").activeSelf);
		weapon.levelBull = 10;
		for (int i = 0; i < 2; i++) {
			bonus = PoolUtils.Spawn<BonusController> ("Bonus", Vector3.zero, Quaternion.identity);
			bonus.SetType (3);
			ship.SendMessage ("OnTriggerEnter2D", bonus.GetComponent<Collider2D> ());
		}
		Assert.Equal (11, weapon.levelBull);
	}

	[Fact]
	public void EnemyBulletEndsTheRunUnlessTheShieldTakesIt ()
	{
		ItemManager.life = true;
		Load ("Level");
		GameObject ship = GameObject.Find ("Player");
		Assert.True (GameObject.Find ("SafeZone").activeSelf);
		Touch (ship, "Ebull");
		Assert.False (ItemManager.life);
		Assert.Null (GameObject.Find ("SafeZone"));
		Assert.False (ship.GetComponent<Collider2D> ().enabled);
		// 101 frames, 2.02 s, bring the ship's collider back after the shield took the hit.
		Host.Run (101);
		Assert.True (ship.GetComponent<Collider2D> ().enabled);
		Assert.NotEqual (GameManager.State.GameOver, GameManager.state);

		Touch (ship, "Ebull");
		Assert.Equal (GameManager.State.GameOver, GameManager.state);
		Assert.False (ship.activeSelf);
		Host.Run (1);
		Assert.True (Singleton<UbhTimer>.Instance.paused);
		Assert.Null (GameObject.Find ("DialogLose"));
		Host.Run (101);
		Assert.NotNull (GameObject.Find ("DialogLose"));
		Assert.StartsWith ("LevelFail", Singleton<GoogleAnalyticManager>.Instance.lastEvent);
	}

	[Fact]
	public void RelifeNeedsAReadyVideoAndWorksOncePerLevel ()
	{
		Load ("Level");
		GameObject ship = GameObject.Find ("Player");
		AdmobManager ads = Singleton<AdmobManager>.Instance;
		// ShowVideo before the death, so the first Relife click below finds no ready video and
		// leaves the ship down until RequestVideo makes one ready.
		ads.ShowVideo ();
		Touch (ship, "Ebull");
		Host.Run (102);
		Click ("Relife");
		Assert.False (ship.activeSelf);
		ads.RequestVideo ();
		Click ("Relife");
		Assert.True (ship.activeSelf);
		Assert.Null (GameObject.Find ("DialogLose"));
		Assert.Equal (GameManager.State.Playing, GameManager.state);
		Assert.False (ads.CheckVideo ());
		Assert.False (Singleton<UbhTimer>.Instance.paused);
		Host.Run (101);
		Assert.Null (GameObject.Find ("DialogLose"));
		ads.RequestVideo ();
		Touch (ship, "Ebull");
		Host.Run (102);
		Assert.NotNull (GameObject.Find ("DialogLose"));
		Assert.Null (GameObject.Find ("Relife"));
	}

	// Wins level n with the given score after 20 s and returns the gold paid.
	static int Win (int level, int score)
	{
		// Gold is the PlayerPrefs total, cleared only when the test starts, so calls in one test
		// return running sums; a prefab named for the level is registered so Load finds one, and
		// 500 frames are 10 s at 0.02 s for the score roll.
		GameManager.levelScene = level;
		Host.Prefab ("Level" + level, Scenes.Obj ("Level" + level));
		Load ("Level");
		Find<Score> ("Score").AddPoint (score);
		Singleton<TimeController>.Instance.timebonus = 20;
		GameManager.state = GameManager.State.Win;
		Host.Run (500);
		return Gold;
	}

	[Fact]
	public void WinRollsTheScoresSavesTheBestAndPaysGold ()
	{
		PlayGamesPlatform.Activate ();
		Social.localUser.Authenticate (ok => { });
		Assert.Equal (1000, Win (1, 500));
		Assert.Equal ("500", Text ("WinScore"));
		Assert.Equal ("0", Text ("WinTime"));
		Assert.Equal ("9700", Text ("WinBonus"));
		// 10200 is 500 points plus 0 time plus the 9700 bonus.
		Assert.Equal ("10200", Text ("WinTotal"));
		Assert.Equal ("10200", Text ("WinHighScore"));
		Assert.Equal ("1000", Text ("Gold"));
		Assert.Equal (10200, PlayerPrefs.GetInt ("HighScore1"));
		Assert.Equal (10200, PlayGamesPlatform.Instance.scores ["scores"]);
		Assert.Equal (2, PlayerPrefs.GetInt ("Level"));
		Assert.StartsWith ("LevelPassed", Singleton<GoogleAnalyticManager>.Instance.lastEvent);

		PlayGamesPlatform.Instance.scores.Clear ();
		// Replaying level 1 for the same total adds 100, 1100 in all, keeps the high score and
		// posts nothing to the table.
		Assert.Equal (1100, Win (1, 500));
		Assert.Equal ("10200", Text ("WinHighScore"));
		Assert.Equal (2, PlayerPrefs.GetInt ("Level"));
		Assert.False (PlayGamesPlatform.Instance.scores.ContainsKey ("scores"));
		PlayerPrefs.SetInt ("Level", 36);
		// With Level already 36, a 0-point win of level 36 takes the total from 1100 to 5600 and
		// leaves Level at 36.
		Assert.Equal (5600, Win (36, 0));
		Assert.Equal (36, PlayerPrefs.GetInt ("Level"));
	}
}
