/*
 * A level-select tile. Start compares level with the saved "Level": higher tiles dim to 0.3 alpha
 * and ignore clicks, while the current tile takes the level title and pulses. Clicking an unlocked
 * tile finishes all tweens, drops obMove from y -10 onto the tile over two seconds, then sets
 * GameManager.levelScene and shows custom.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class LevelItem : MonoBehaviour {
	Color color;
	public int level;
	bool isFade;
	Image img;
	public GameObject obMove;
	AsyncOperation checkLoad;
	public GameObject titleLevel;
	public GameObject custom;
	bool active = true;
	int x = 1;

	// Use this for initialization
	void Start () {
		img = GetComponent<Image>();
		color = img.color;
		color.a = 0.3f;
		if(PlayerPrefs.GetInt("Level", 1) < level) {
			img.color = color;
			active = false;
		}
		if(PlayerPrefs.GetInt("Level", 1) == level) {
			titleLevel.GetComponentInChildren<TextMesh>().text = level + "";
			titleLevel.transform.parent = transform;
			// The title sits at y 180 when the level is a multiple of 4 and at 150 otherwise, so
			// level 8 gives 180 and level 5 gives 150.
			titleLevel.transform.localPosition = new Vector3 (0f,
				180 - (level % 4 == 0 ? 0 : 30),
				0f);
			color.a = 1f;

			isFade = true;
			if (level > 3) {
				// The parent moves to the tile's local y negated and divided by 100, so a local y
				// of 400 gives -4.
				transform.parent.DOMoveY (transform.localPosition.y * -1 / 100, 2.0f).SetEase (Ease.OutQuad);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(isFade) {
			// Alpha moves by 2 per second, and x reverses direction near 1 and near 0.4.
			color.a += Time.deltaTime * x * 2f;
			if (color.a >= 0.99f) {
				x = -1;
			}
			if (color.a <= 0.399f) {
				x = 1;
			}
			img.color = color;
		}
	}

	public void OnMouseUpAsButton() {
		if (!active)
			return;
		
		DG.Tweening.DOTween.CompleteAll ();
		Vector3 pos = obMove.transform.position;
		pos.x = transform.position.x;
		pos.y = -10;
		obMove.transform.position = pos;
		obMove.transform.DOMoveY(transform.position.y, 2f).OnComplete(GoPlayScene);
	}

	void GoPlayScene() {
		GameManager.levelScene = level;
		custom.SetActive(true);
	}
}
