using UnityEngine;

public class EggController : MonoBehaviour
{
	public GameObject chicken;
	public float speed;
	public int hp;
	public int point;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.Translate (Vector3.down * Time.deltaTime * speed);
		// Removed once below y -7.
		if (transform.position.y <= -7.0f)
			Destroy (gameObject);
	}

	void OnTriggerEnter2D (Collider2D c)
	{
		if (c.gameObject.tag == "bull") {
			BulletController blt = c.gameObject.GetComponent<BulletController> ();
			hp -= blt.dmg;
			// Only the hit that takes hp to 0 kills; later hits before Destroy takes effect award
			// nothing.
			if (hp <= 0 && hp + blt.dmg > 0) {
				GameObject.FindGameObjectWithTag ("Score").GetComponent<Score> ().AddPoint (point);
				Instantiate (chicken, transform.position, Quaternion.identity);
				Destroy (gameObject);
			}
			// The bullet is spent even when the egg survives.
			c.gameObject.SetActive (false);
		}
	}
}
