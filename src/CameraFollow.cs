using UnityEngine;
using DG.Tweening;

public class CameraFollow : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		// Fixes a 9:16 portrait aspect whatever the screen shape.
		Camera.main.aspect = 0.5625f;
		Time.timeScale = 1;
		// On the first launch all PlayerPrefs are wiped and the Begin flag is set, so this happens
		// only once.
		if (PlayerPrefs.GetInt ("Begin", 0) == 0) {
			ResetAllData ();
		}

	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyUp (KeyCode.Escape)) {

		}
	}

	public void ShakeCamera ()
	{
		transform.DOShakePosition (1, 0.5f, 10, 90);
	}

	private void ResetAllData ()
	{
		PlayerPrefs.DeleteAll ();
		PlayerPrefs.SetInt ("Begin", 1);
	}
}
