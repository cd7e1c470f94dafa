/*
 * Keeps the gold balance under the PlayerPrefs key "Gold" and shows it. UpdateGold adds to the
 * value held in memory, saves it, then reloads it and rolls the display from the old total to the
 * new one. For example, 500 plus 200 rolls from 500 to 700. CheckGold compares against the value
 * held in memory.
 */
using UnityEngine;

public class GoldInapp : Singleton<GoldInapp> {
	public TextMesh txtMesh;
	public int gold = 0;

    // Use this for initialization
    void Start () {
        UpdateTxtGold(false);
    }
	
	// Update is called once per frame
	void Update () {

	}

    public void UpdateTxtGold(bool roll = false, int up = 0)
    {
		gold = PlayerPrefs.GetInt("Gold", 0);
		if (roll) {
            GetComponent<RollNumber>().Roll(gold - up, gold, 0.5f);
		} else if (txtMesh != null) {
			txtMesh.text = gold + "";	
		}
    }

    public void UpdateGold(int up)
    {
		gold += up;
		PlayerPrefs.SetInt("Gold", gold);
        UpdateTxtGold(true, up);
    }

    public bool CheckGold(int coutCheck)
    {
        if(gold >= coutCheck)
        {
            return true;
        }
        return false;
    }
}
