using UnityEngine;
using Xunit;

public class EffectTests : GameTest
{
	// The tweens running on a transform, read from the tween stand-in's list.
	static int Tweens (Transform target)
	{
		// Both fields are looked up as nonpublic, static or instance; the target is compared as a
		// plain object reference, so the engine's null-like == for destroyed objects plays no
		// part.
		System.Reflection.BindingFlags hidden = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance;
		var all = (System.Collections.Generic.List<DG.Tweening.Tween>)typeof (DG.Tweening.DOTween).GetField ("tweens", hidden).GetValue (null);
		return all.FindAll (t => typeof (DG.Tweening.Tween).GetField ("target", hidden).GetValue (t) == (object)target).Count;
	}

	[Fact]
	public void EnemiesJumpWhenHitAnimateAndBossesShowHp ()
	{
		Scenes.Register ();
		Enemy enemy = null, boss = null;
		Host.Build (() => {
			Scenes.Add<Camera> ("Camera", null, "MainCamera").gameObject.AddComponent<CameraFollow> ();
			Scenes.Sound<SoundFollow> ("ChickenKill");
			Scenes.Add<Score> ("Score", null, "Score");
			enemy = Scenes.Add<Enemy> ("Enemy");
			enemy.hp = 5;
			Scenes.Obj ("Body", enemy.gameObject).AddComponent<Animator> ();
			Scenes.Obj ("Wings", enemy.gameObject);
			GameObject group = Scenes.Obj ("BossGroup");
			boss = Scenes.Add<Enemy> ("Boss", group);
			boss.gameObject.AddComponent<UbhSpaceship> ();
			boss.boss = true;
			boss.hp = 2;
			boss.hpBoss = Scenes.Obj ("HpBar", boss.gameObject);
		});
		// One frame first, because Host.Run only calls Start inside a frame and the hit must find
		// started behaviours.
		Host.Run (1);
		Hit (enemy.gameObject);
		Assert.True (enemy.checkTake);
		Host.Run (100);
		Assert.False (enemy.checkTake);
		Assert.Equal (new Vector3 (0, 0), GameObject.Find ("Body").transform.localPosition);
		Assert.Equal (1, GameObject.Find ("Body").GetComponent<Animator> ().GetInteger ("state"));
		Hit (boss.gameObject);
		// A frame follows each boss hit because Destroy only queues objects, which Host removes at
		// the end of a frame; the asserted bar scale of 0.5 is 1 of the boss's 2 hp left.
		Host.Run (1);
		Assert.Equal (0.5f, boss.hpBoss.transform.localScale.x);
		Hit (boss.gameObject);
		Host.Run (1);
		Assert.Null (GameObject.Find ("BossGroup"));
		Assert.NotEqual (Vector3.zero, Camera.main.transform.position);
		Host.Run (60);
		Assert.Equal (Vector3.zero, Camera.main.transform.position);
	}

	[Fact]
	public void EffectsAndSpentObjectsClearThemselves ()
	{
		GameObject group = null, spent = null;
		EBull shot = null;
		EggController egg = null;
		MoveWave wave = null, both = null;
		ChickenHair hair = null;
		Host.Build (() => {
			group = Scenes.Obj ("Group");
			group.AddComponent<BulletAutoRelease> ().bull = true;
			shot = Scenes.Add<EBull> ("Shot", group);
			shot.gameObject.AddComponent<SpriteRenderer> ();
			shot.gameObject.AddComponent<Rigidbody2D> ().velocity = Vector3.down;
			shot.sprites = Scenes.Blank (1);
			Scenes.Obj ("Other", group);
			spent = Scenes.Obj ("Spent");
			spent.AddComponent<BulletAutoRelease> ();
			egg = Scenes.Add<EggController> ("Egg");
			egg.speed = 10;
			Scenes.Add<EffectRelease> ("Effect").time = 0.5f;
			wave = Scenes.Add<MoveWave> ("Wave");
			wave.min = -1;
			wave.max = 1;
			wave.speed = 1;
			wave.moveX = true;
			both = Scenes.Add<MoveWave> ("Both");
			both.speed = 1;
			both.moveX = both.moveY = true;
			hair = Scenes.Add<ChickenHair> ("Hair");
		});
		Host.Run (1);
		Assert.Null (GameObject.Find ("Spent"));
		Touch (shot.gameObject, "flore");
		GameObject.Find ("Other").SetActive (false);
		// 51 frames make 1.02 s, past the Effect's time of 0.5, and Wave must sit at its min of -1
		// to three decimals.
		Host.Run (51);
		Assert.Equal (Vector2.zero, shot.GetComponent<Rigidbody2D> ().velocity);
		Assert.False (group.activeSelf);
		group.SetActive (true);
		Assert.True (shot.gameObject.activeSelf && GameObject.Find ("Other").activeSelf);
		Assert.Null (GameObject.Find ("Effect"));
		Assert.Equal (-1, wave.transform.localPosition.x, 3);
		Vector3 start = hair.transform.position;
		Host.Run (50);
		// egg == null goes through the engine's Object operator, so it is true once the egg is
		// destroyed even though the variable still holds it.
		Assert.True (egg == null);
		Assert.NotEqual (start, hair.transform.position);
		Host.Run (50);
		Assert.Equal (1, wave.transform.localPosition.x, 1);
		Assert.Equal (2, Tweens (both.transform));
	}
}
