using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelChontroller : MonoBehaviour {
	public TextMesh mesh;
	float time;
	int fps;
	int lfps;
	// Use this for initialization
	void Start () {
		// Shows the level picked in the map through the static GameManager.levelScene.
		mesh.text = GameManager.levelScene + "";
	}
	
	// Update is called once per frame
	void Update () {

	}
}
