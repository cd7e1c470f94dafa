/*
 * Undoes pre-level item purchases when the item dialog closes without the game starting. OnEnable
 * clears check, and ButtonController.StartGame sets it. If check is still false, OnDisable dims
 * the three icons and refunds each bought item.
 */
using UnityEngine;
using DG.Tweening;

public class DialogItemManager : MonoBehaviour
{

	public GameObject life;
	public GameObject powerUp;
	public GameObject superPower;
	public static bool check;
	// Use this for initialization
	void Start ()
	{
		
	}

	void OnEnable ()
	{
		check = false;
	}

	void OnDisable ()
	{
		if (check)
			return;
		Color cl = Color.white;
		cl.a = 0.3f;
		life.GetComponent<SpriteRenderer> ().color = cl;
		powerUp.GetComponent<SpriteRenderer> ().color = cl;
		superPower.GetComponent<SpriteRenderer> ().color = cl;
		// For example, with life and power bought, 8000 + 3000 = 11000 gold comes back and both
		// flags are cleared.
		if (ItemManager.life == true) {
			ItemManager.life = false;
			Singleton<GoldInapp>.Instance.UpdateGold (ButtonController.goldLife);
		}
		if (ItemManager.powerUp == true) {
			ItemManager.powerUp = false;
			Singleton<GoldInapp>.Instance.UpdateGold (ButtonController.goldPower);
		}
		if (ItemManager.superPower == true) {
			ItemManager.superPower = false;
			Singleton<GoldInapp>.Instance.UpdateGold (ButtonController.goldSuper);
		}
	}

	// Update is called once per frame
	void Update ()
	{
	
	}
}
