using UnityEngine;

/// <summary>
/// The ship's weapon: typeBull picks the bullet, levelBull its power. It fires pooled bullets
/// while Playing and follows the pointer while it is held.
/// </summary>
public class PlayerController : MonoBehaviour
{
	public int typeBull;
	public int levelBull;
	public bool super;
	public float fireRate = 0.2f;
	public float speedBull = 20;
	float sec;
	int startLevel;
	bool startSuper;

	// Use this for initialization
	void Start ()
	{
		startLevel = levelBull;
		startSuper = super;
	}

	// Update is called once per frame
	void Update ()
	{
		if (GameManager.state != GameManager.State.Playing)
			return;
		if (Input.GetMouseButton (0)) {
			Vector3 pos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			transform.position = new Vector3 (pos.x, pos.y, transform.position.z);
		}
		sec += Time.deltaTime;
		if (sec >= fireRate) {
			sec = 0;
			Fire ();
		}
	}

	void Fire ()
	{
		BulletController bull = PoolUtils.Spawn<BulletController> ("Bullet", transform.position, Quaternion.identity);
		// setBull must run while the bullet is off, so that enabling it applies the new speed.
		bull.gameObject.SetActive (false);
		bull.setBull (typeBull, typeBull, 1 + levelBull, speedBull);
		bull.gameObject.SetActive (true);
	}

	/// <summary>
	/// Back to the starting power and no super power; the weapon type stays.
	/// </summary>
	public void SetDefaut ()
	{
		levelBull = startLevel;
		super = startSuper;
	}
}
