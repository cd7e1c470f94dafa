using UnityEngine;

/// <summary>
/// The pooled Bonus pick-up: types 0 to 2 are weapons, 3 a power-up and 4 super power. It falls
/// while Playing and goes back to the pool below the screen.
/// </summary>
public class BonusController : MonoBehaviour
{
	public int type;
	public float speed = 2;
	public Sprite[] sprites;

	/// <summary>
	/// A plain drop picks its own type among 0 to 3; SetType or SuperPower may change it after.
	/// </summary>
	void OnEnable ()
	{
		SetType (Random.Range (0, 4));
	}

	// Update is called once per frame
	void Update ()
	{
		if (GameManager.state != GameManager.State.Playing)
			return;
		transform.Translate (Vector3.down * Time.deltaTime * speed);
		if (transform.position.y <= -8f)
			PoolUtils.Despawn (transform);
	}

	public void SetType (int index)
	{
		type = index;
		GetComponent<SpriteRenderer> ().sprite = sprites [type];
	}

	public void SuperPower ()
	{
		SetType (4);
	}
}
