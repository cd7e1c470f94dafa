/*
 * A falling enemy bullet that picks a random sprite. When it reaches a trigger tagged flore, it
 * stops and deactivates its parent object one second later.
 */
using UnityEngine;

public class EBull : MonoBehaviour
{
	public GameObject effectEx;
	public Sprite[] sprites;
	private GameObject eff;
	// Use this for initialization
	void Start ()
	{
		GetComponent<SpriteRenderer> ().sprite = sprites [Random.Range (0, sprites.Length)];
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	void OnTriggerEnter2D (Collider2D c)
	{
		if (c.gameObject.tag == "flore") {
			HitFlore ();
		}
	}

	private void HitFlore ()
	{
		GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
		Invoke ("Des", 1f);
	}

	private void Des ()
	{
		transform.parent.gameObject.SetActive (false);
	}
}
