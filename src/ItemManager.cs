/*
 * The item flags are static and so survive scene changes. This object is kept across loads and
 * opens the Home scene at start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ItemManager : MonoBehaviour {
	public static bool powerUp;
	public static bool superPower;
	public static bool life;

	// Use this for initialization
	void Start () {
		DontDestroyOnLoad (gameObject);

		SceneManager.LoadScene ("Home");
	}
}
