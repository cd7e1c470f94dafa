using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Plays the host's part: starts the entry scene and runs frames, clicking as a person would and
/// delivering the bullet hits that the engine's physics would. Prints what the game's scripts show.
/// </summary>
public static class Program
{
	static string scene = "";
	static string wave = "";

	static int Main ()
	{
		Scenes.Register ();
		Host.Build (() => Scenes.Add<ItemManager> ("Entry"));
		if (!Until (() => scene == "Home", 10))
			return 1;
		Click ("Play");
		Until (() => scene == "ChoseLevel", 10);
		Click ("Level 1");
		Until (() => GameObject.Find ("DialogItem") != null, 200);
		Console.WriteLine ("Item dialog open for level " + GameManager.levelScene);
		Click ("StartGame");
		if (!Until (() => GameManager.state == GameManager.State.Win, 3000))
			return 1;
		Console.WriteLine ("State: Win");
		Until (() => GameObject.Find ("WinButtons") != null, 500);
		Host.Run (100);
		foreach (string name in new [] { "WinScore", "WinTime", "WinBonus", "WinTotal", "WinHighScore", "Gold" })
			Console.WriteLine (name + ": " + GameObject.Find (name).GetComponent<TextMesh> ().text);
		Console.WriteLine ("Saved Level: " + PlayerPrefs.GetInt ("Level", 1));
		return PlayerPrefs.GetInt ("Level", 1) == 2 ? 0 : 1;
	}

	static void Click (string name)
	{
		Console.WriteLine ("Click: " + name);
		GameObject.Find (name).SendMessage ("OnMouseUpAsButton");
	}

	// Runs frames until done, at most the given count, printing each scene and wave title.
	static bool Until (Func<bool> done, int frames)
	{
		for (int i = 0; i < frames && !done (); i++) {
			Host.Run (1);
			Hits ();
			if (SceneManager.GetActiveScene ().name != scene) {
				scene = SceneManager.GetActiveScene ().name;
				Console.WriteLine ("Scene: " + scene);
			}
			GameObject title = GameObject.Find ("WaveTitle");
			if (title != null && title.GetComponent<tk2dTextMesh> ().text != wave) {
				wave = title.GetComponent<tk2dTextMesh> ().text;
				Console.WriteLine ("Wave " + wave);
			}
		}
		return done ();
	}

	// Each rock on screen takes a flying bullet, as the physics would report the overlap.
	static void Hits ()
	{
		foreach (Stone stone in UnityEngine.Object.FindObjectsOfType (typeof (Stone))) {
			BulletController bullet = (BulletController)UnityEngine.Object.FindObjectOfType (typeof (BulletController));
			if (bullet == null || stone.transform.position.y > 5)
				continue;
			stone.gameObject.SendMessage ("OnTriggerEnter2D", bullet.GetComponent<Collider2D> ());
			Console.WriteLine ("Hit rock at x " + stone.transform.position.x + ": hp " + stone.hp + ", score " + GameObject.FindGameObjectWithTag ("Score").GetComponent<Score> ().score);
		}
	}
}
