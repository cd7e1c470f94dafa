/*
 * Handles the player's hits, bonuses and respawn. An enemy bullet tagged "Ebull" either uses up
 * the one-time shield from ItemManager.life, blinking the sprite and disabling the collider for
 * two seconds, or ends the game with an explosion and the player hidden. Relife restores the start
 * position and defaults, blinks, and clears isDie after two seconds.
 */
using UnityEngine;

public class Player : Singleton<Player>
{
	PlayerController pControll;
	public GameObject explo;
	public GameObject[] playerType;
	public GameObject exTakeBonus;
	bool isDie;
	bool fade;
	private float fadeTime = 2.0f;
	private Vector3 savePosition;
	public GameObject safeZone;

	void Start()
	{
		pControll = GetComponent<PlayerController> ();
		savePosition = transform.localPosition;
		if (ItemManager.life) {
			safeZone.SetActive(true);
		}
	}

	void Update ()
	{
		if (fade) {
			fadeTime -= Time.deltaTime;
			if (fadeTime <= 0) {
				fade = false;
			}
		}

	}

	/// <summary>
	/// Fade and Fade2 toggle the current type's sprite every 0.3 seconds. Once Update counts
	/// fadeTime down to 0, Fade stops the loop with the sprite shown.
	/// </summary>
	void Fade() {
		playerType[pControll.typeBull].SetActive(true);
		if(fadeTime <= 0) {
			return;
		}
		Invoke("Fade2", 0.3f);
	}

	void Fade2() {
		playerType[pControll.typeBull].SetActive(false);
		Invoke("Fade", 0.3f);
	}

	public void Relife() {
		transform.localPosition = savePosition;
		pControll.SetDefaut();
		fade = true;
		fadeTime = 2.0f;
		Fade();
		Invoke ("ReCheck", 2.0f);
	}

	public void ReCheck() {
		isDie = false;
	}

	public void EndLife() {
		GetComponent<Collider2D>().enabled = false;
		fadeTime = 2.0f;
		Fade();
		fade = true;
		Invoke ("EndLife2", 2.0f);
	}

	public void EndLife2() {
		GetComponent<Collider2D>().enabled = true;
	}

	void OnTriggerEnter2D(Collider2D c)
	{
		if (c.gameObject.tag == "Ebull" && GameManager.state != GameManager.State.Win && !isDie)
		{
			if (ItemManager.life) {
				safeZone.SetActive(false);
				c.gameObject.SetActive(false);
				ItemManager.life = false;
				EndLife();
			}
			else {
				GameManager.state = GameManager.State.GameOver;
				Instantiate(explo, transform.position, Quaternion.identity);
				c.gameObject.SetActive(false);
				isDie = true;
				gameObject.SetActive(false);
			}

		}
		if (c.gameObject.tag == "bonus")
		{
			BonusController bo = c.gameObject.GetComponent<BonusController>();
			// A bonus of the same type, or of type 3, raises levelBull by one up to a cap of 11.
			// Otherwise types 0 to 2 switch the weapon. For example, type 1 at level 10 with bonus
			// 1 reaches 11.
			if((pControll.typeBull == bo.type || bo.type == 3) && pControll.levelBull < 11) {
				pControll.levelBull += 1;
			}
			else {
				if(bo.type < 3) {
					pControll.typeBull = bo.type;
					ChangePlayer(pControll.typeBull);
				}
			}
			// A type 4 bonus changes neither the level nor the type and only grants super power.
			if(bo.type == 4) {
				SuperPower();
			}
            GameObject ex = Instantiate(exTakeBonus, transform.position, Quaternion.identity);
            ex.transform.parent = transform;
			// The bonus object is returned to the pool.
			PoolUtils.Despawn(c.gameObject.transform);
		}
	}

	void ChangePlayer(int type) {
		for (int i = 0; i < playerType.Length; i++) {
			playerType[i].SetActive(false);
		}
		playerType [type].SetActive (true);
	}

	void SuperPower() {
		pControll.super = true;
		// Enables the first grandchild under each child that has children.
		for (int i = 0; i < transform.childCount; i++) {
			var ob = transform.GetChild (i);
			if (ob.childCount > 0) {
				ob.GetChild (0).gameObject.SetActive (true);
			}
		}
	}
}
