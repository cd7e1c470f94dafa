/*
 * Wanders an object sideways forever using DOTween. Each AutoMove tween lasts 2 to 2.5 seconds,
 * moves one unit in the current direction and drifts vertically. Its completion calls EndMove,
 * which shifts the direction history and starts the next leg. The easing is chosen from the
 * previous, current and next directions, so the motion speeds up, slows down or stays linear
 * around turns.
 */
using UnityEngine;
using DG.Tweening;

public class ChickenHair : MonoBehaviour
{

	public float timeChangeTrend;
	public float angleTrend;
	public float speedMove;
	private float time;
	/// <summary>
	/// Directions are stored as 0 for left and 1 for right: x is the previous leg, x1 the current
	/// leg and x2 the next. The expression 2 * x1 - 1 maps them to -1 or +1.
	/// </summary>
	private int x,x1,x2; 
	// Use this for initialization
	void Start ()
	{
		AutoMove ();
		EndRot ();
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	//U--------------------AutoMove -------------------------//
	private void AutoMove ()
	{
		time = Random.Range (2f, 2.5f);
		x2 = Random.Range (0, 2);
		// Near the ±3.6 edges, the next direction is forced back toward the middle.
		if (transform.position.x + 2 > 3.6f)
			x2 = 0;
		if (transform.position.x - 2 < -3.6f)
			x2 = 1;
		if (x2 == x1 && x == x1)
			transform.DOMoveX (transform.position.x + (2 * x1 - 1), time).SetEase (Ease.Linear).OnComplete (EndMove); 
	
		if (x2 == x1 && x != x1)
			transform.DOMoveX (transform.position.x + (2 * x1 - 1), time).SetEase (Ease.InQuad).OnComplete (EndMove);
		if (x2 != x1 && x != x1)
			transform.DOMoveX (transform.position.x + (2 * x1 - 1), time).SetEase (Ease.InOutQuad).OnComplete (EndMove);
		if (x2 != x1 && x == x1)
			transform.DOMoveX (transform.position.x + (2 * x1 - 1), time).SetEase (Ease.OutQuad).OnComplete (EndMove); 
		transform.DOMoveY (transform.position.y + Random.Range (-2, 0.1f), time).SetEase (Ease.Linear);  
	}

	void EndMove ()
	{
		x = x1;
		x1 = x2;
		AutoMove ();
	}

	void EndRot ()
	{
		// AutoMove runs first in Start, so time already holds the first leg's duration at this
		// point.
		transform.DORotate (new Vector3 (0, 0, -90), time, RotateMode.Fast).SetEase (Ease.Linear).SetLoops (1000, LoopType.Yoyo); 
	}
    //----------------------------------------------------//
}
