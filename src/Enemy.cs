/*
 * Handles enemy health, hit reactions and death rewards. During play, each bullet trigger
 * subtracts its damage, plays a short jump unless one is already running, and returns the bullet
 * to the pool. The hit that brings hp to 0 adds points, plays the explosion and kill sound, and
 * may spawn a bonus. Bosses also scale an hp bar each frame, and on death they shake the camera
 * and destroy their parent.
 */
using UnityEngine;
using DG.Tweening;

public class Enemy : MonoBehaviour
{
	private	const string ANIM_DAMAGE_TRIGGER="Damage";
	public	int hp;
	private int maxHp;
	private	UbhSpaceship spaceShip;
	public	bool dropBonus;
	public	int percentBonus;

	public	bool notE = false;
	[HideInInspector]
	public	bool checkTake = false;
	public	int pointForDie;
	public	bool boss;
	public	float timeDelayAnim;
	public	GameObject hpBoss;
	public	bool clone=false;
	// Use this for initialization
	void Start ()
	{
		spaceShip = GetComponent<UbhSpaceship> ();
		// The starting hp is kept as the full-bar value for the boss hp bar.
		maxHp = hp;
		if (timeDelayAnim == 0)
			Invoke ("StartAnim", Random.Range (0.7f, 2f));
		else
			Invoke ("StartAnim", Random.Range (0.7f, timeDelayAnim));
	}

	void StartAnim ()
	{
		if (transform.GetComponentInChildren<Animator>() != null)
			transform.GetComponentInChildren<Animator> ().SetInteger ("state", 1);
	}

	// Update is called once per frame
	void Update ()
	{
		if (!boss)
			return;
		if (hp < 0)
			hp = 0;
		// Converting to float avoids integer division, e.g. 250 of 1000 hp scales the bar to 0.25
		// rather than 0.
		float floatHp = hp;
		hpBoss.transform.localScale = new Vector3 (floatHp / maxHp, 1, 1);
	}

	public void SetAll (Enemy ene)
	{
		hp = ene.hp;
		dropBonus = ene.dropBonus;
		percentBonus = ene.percentBonus;
		pointForDie = ene.pointForDie;
	}

	void OnTriggerEnter2D (Collider2D c)
	{
		if (c.gameObject.tag == "bull" && !notE && GameManager.state == GameManager.State.Playing) {
			BulletController blt = c.gameObject.GetComponent<BulletController> ();
			hp -= blt.dmg;
			if (!checkTake)
				TakeDmg ();
			// Only the hit that takes hp to 0 kills; later hits before Destroy takes effect award
			// nothing.
			if (hp <= 0 && hp + blt.dmg > 0) {
				GameObject.FindGameObjectWithTag ("Score").GetComponent<Score> ().AddPoint (pointForDie);
				spaceShip.Explosion ();
				GameObject.Find ("ChickenKill").GetComponent<SoundFollow> ().PlaySound ();
				// A bought power item takes priority: the next kill drops that bonus type and uses
				// up the item. The enemy's own random drop applies only when neither item is
				// active.
				if (ItemManager.powerUp) {
					Drop (3);
					ItemManager.powerUp = false;
				} else if (ItemManager.superPower) {
					Drop (4);
					ItemManager.superPower = false;
				} else if (dropBonus) {
					Drop ();
				}
				if (boss) {
					GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraFollow>().ShakeCamera();
					Destroy (transform.parent.gameObject);
				} else
					Destroy (gameObject);
			}
			blt.Destroy ();
		}
		if (c.gameObject.tag == "Player") {
			Destroy (gameObject);
		}
	}

	private void TakeDmg ()
	{
		// For bosses, checkTake is never cleared, so the hit reaction runs only on the first hit.
		checkTake = true;
		if (!boss) {
			transform.GetChild (0).DOLocalJump (transform.GetChild (0).localPosition, transform.GetChild (0).localPosition.y + 0.1f, 1, 0.2f).OnComplete (EndTake);
			transform.GetChild (1).DOLocalJump (transform.GetChild (1).localPosition, transform.GetChild (1).localPosition.y + 0.1f, 1, 0.2f);
		}
	}

	private void EndTake ()
	{
		checkTake = false;
	}

	private void Drop (int index)
	{
		BonusController bonus = PoolUtils.Spawn<BonusController>("Bonus",transform.position,Quaternion.identity);
		bonus.SetType(index);
	}

	private void Drop ()
	{
		if (dropBonus) {
			// percent ranges from 0 to 99, so percentBonus 30 drops on 30 of the 100 values. A
			// percentBonus of 50 or more also turns the drop into a super power.
			int percent = Random.Range (0, 100);
			if (percent < percentBonus) {
				BonusController bonus = PoolUtils.Spawn<BonusController>("Bonus",
										transform.position,
				                               Quaternion.identity);
				if(percentBonus >= 50)
					bonus.SuperPower();

			}
		}
	}
}
