/*
 * Drives one pooled player bullet. setBull picks its sprite, hit box, damage and speed. OnEnable
 * launches it along its local up axis at half of speed. Destroy turns off the hit boxes and
 * returns the bullet to the pool, and Update calls it once the bullet reaches y 6.5.
 */
using UnityEngine;

public class BulletController : MonoBehaviour
{
	public	int dmg;
	public	float speed;
	private Vector3 localPosition;
	private bool isMove = false;

	public Sprite[] imageBull;
	public Collider2D[] coll;

	void Start ()
	{

	}

	void OnEnable ()
	{
		// The velocity uses speed as it stands at enable time, e.g. speed 10 gives 5 units per
		// second.
		GetComponent<Rigidbody2D> ().velocity = transform.up.normalized * speed * 0.5f;
	}

	public void setBull (int img, int box, int damage, float sp)
	{
		GetComponent<SpriteRenderer> ().sprite = imageBull [img];
		coll [box].enabled = true;

		dmg = damage;
		speed = sp;
	}

	// Update is called once per frame
	void Update ()
	{
		if (transform.position.y >= 6.5f) {
			Destroy ();

		}

	}

	private void Stop ()
	{

		// Do one thing only per call
		if (!isMove) {
			return;
		}
		isMove = false;
		GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
	}

	private void Move ()
	{
		// Do one thing only per call
		if (isMove) {
			return;
		}
		isMove = true;

		// Move
		GetComponent<Rigidbody2D> ().velocity = transform.up.normalized * speed * 0.5f;
	}

	public void Destroy ()
	{
		// coll needs at least three entries. All of them are turned off so that the next setBull
		// enables only the one chosen box.
		coll [0].enabled = false;
		coll [1].enabled = false;
		coll [2].enabled = false;
		PoolUtils.Despawn (transform);
	}

	void OnDisable ()
	{
	}
}
