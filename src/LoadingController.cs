using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class LoadingController : MonoBehaviour {
	private AsyncOperation checkLoad;
	Image imageUi;
	// Use this for initialization
	void Start () {
		imageUi = GetComponent<Image> ();
		checkLoad = SceneManager.LoadSceneAsync ("Level");
	}
	
	// Update is called once per frame
	void Update () {
		if(!checkLoad.isDone) {
			// Async progress stays below 1 until the load completes, so the bar is set to full
			// once it is done.
			imageUi.fillAmount = checkLoad.progress;
		}
		else {
			imageUi.fillAmount = 1.0f;
		}
	}
}
