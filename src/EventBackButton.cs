using UnityEngine;
using UnityEngine.SceneManagement;

public class EventBackButton : MonoBehaviour
{
	public int type;
	// 0 la ked vao quit, 1 la ked vao home.
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyUp (KeyCode.Escape)) {
			// Escape asks before quitting when type is 0, and goes Home when type is 1.
			if (type == 0) {
				Singleton<DialogConfirm>.Instance.Show ("Do you want to quit \n the game?", delegate {

					Application.Quit ();
				});
			}
			if (type == 1) {
				SceneManager.LoadScene ("Home");
			}
		}
	}
}
