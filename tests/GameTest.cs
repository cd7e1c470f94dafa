using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a reset engine, cleared PlayerPrefs and the game's static state.
/// </summary>
public abstract class GameTest
{
	protected GameTest ()
	{
		Host.Reset ();
		PlayerPrefs.DeleteAll ();
		GameManager.state = GameManager.State.Playing;
		GameManager.levelScene = 1;
		GameManager.relifeInlevel = false;
		ItemManager.life = ItemManager.powerUp = ItemManager.superPower = false;
	}

	protected static string Scene {
		get { return SceneManager.GetActiveScene ().name; }
	}

	protected static void Click (string name)
	{
		GameObject.Find (name).SendMessage ("OnMouseUpAsButton");
	}

	// Loads a scene of the example's host and runs its first frame.
	protected static void Load (string scene)
	{
		Scenes.Register ();
		SceneManager.LoadScene (scene);
		Host.Run (2);
	}

	protected static T Find<T> (string name)
	{
		return GameObject.Find (name).GetComponent<T> ();
	}

	protected static string Text (string name)
	{
		return Find<TextMesh> (name).text;
	}

	protected static int Gold {
		get { return PlayerPrefs.GetInt ("Gold"); }
	}

	// A bullet of damage 1 hits the target, as the physics would report it.
	protected static BulletController Hit (GameObject target)
	{
		BulletController bullet = PoolUtils.Spawn<BulletController> ("Bullet", Vector3.zero, Quaternion.identity);
		bullet.dmg = 1;
		target.SendMessage ("OnTriggerEnter2D", bullet.GetComponent<Collider2D> ());
		return bullet;
	}

	// An object with the tag hits the target.
	protected static void Touch (GameObject target, string tag)
	{
		GameObject other = Scenes.Obj (tag, null, tag);
		target.SendMessage ("OnTriggerEnter2D", other.AddComponent<Collider2D> ());
	}
}
