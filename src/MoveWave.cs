using UnityEngine;
using DG.Tweening;

public class MoveWave : MonoBehaviour {
	public float min;
	public float max;
	public float delayTime;
	public float speed;
	public bool moveX;
	public bool moveY;

	// Use this for initialization
	void Start () {
		Invoke ("Move", delayTime);
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// The first leg goes to min over speed seconds. After that the object bounces between min and
	/// max at twice that duration, up to 1000 loops. With both axes on, only the X leg starts the
	/// next move.
	/// </summary>
	void Move() {
		if (moveX) {
			transform.DOLocalMoveX (min, speed).SetEase (Ease.Linear).OnComplete (StartMove);
		}
		if(moveY) {
			transform.DOLocalMoveY (min, speed).SetEase (Ease.Linear).OnComplete (moveX ? null : StartMove);
		}
	}

	void StartMove() {
		if(moveX && moveY) {
			AllMove ();
			return;
		}
		if (moveX) {
			transform.DOLocalMoveX (max, speed * 2).SetLoops (1000, LoopType.Yoyo).SetEase (Ease.Linear);
		}
		if(moveY) {
			transform.DOLocalMoveY (max, speed * 2).SetLoops (1000, LoopType.Yoyo).SetEase (Ease.Linear);
		}
	}

	void AllMove() {
		var ran = Random.Range (0, 2);
		// With both axes on, each leg picks a random corner. Only the X tween chains the next leg,
		// so both axes share the speed * 2 duration.
		transform.DOLocalMoveX (ran == 1 ? max : min, speed * 2).SetEase (Ease.Linear).OnComplete(AllMove);
		var ran2 = Random.Range (0, 2);
		transform.DOLocalMoveY (ran2 == 1 ? max : min, speed * 2).SetEase (Ease.Linear);
	}
}
