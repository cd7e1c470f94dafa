/*
 * Plays the level results in timed steps. OnEnable computes the bonus and total and sets the end
 * value of each RollNumber. Chained Invoke calls then reveal the score, time, bonus and total
 * before showing the buttons, and a new per-level high score is stored and submitted. OnDisable
 * hides every part again, so the next enable replays the sequence from the start.
 */
using UnityEngine;

public class DialogWinController : MonoBehaviour
{
	private const int pointPerTime = 15;
	public GameObject obScore;
	public GameObject obTime;
	public GameObject obBonusScore;
	public GameObject obTotalScore;
	public GameObject obHighScore;
	public GameObject ui;
	public Score score;
	public TimeController time; 
	private int highScore;
	private int totalScore;
	public int bonusScore = 10000;
	
	// Use this for initialization
	void Start ()
	{
		
	}

	void OnEnable ()
	{
		// The bonus drops by 15 points per time unit, e.g. 100 units gives 10000 - 1500 = 8500, and
		// stops at 0. A bonus of 0 is left as it is.
		if (bonusScore != 0)
			bonusScore -= time.timebonus * pointPerTime;
		if (bonusScore < 0)
			bonusScore = 0;
		// The total is the score plus the reduced bonus, e.g. 5000 + 8500 = 13500.
		totalScore = score.score + bonusScore;
		obScore.GetComponent<RollNumber> ().end = score.score;
		obScore.GetComponent<RollNumber> ().SetRoll ();
		obTime.GetComponent<RollNumber> ().end = time.timebonus;
		obTime.GetComponent<RollNumber> ().SetRoll ();
		obBonusScore.GetComponent<RollNumber> ().end = bonusScore;
		obBonusScore.GetComponent<RollNumber> ().SetRoll ();
		obTotalScore.GetComponent<RollNumber> ().end = totalScore;
		obTotalScore.GetComponent<RollNumber> ().SetRoll ();
		// Timeline after enabling: score at 1 s, time at 2.25 s, bonus at 3.5 s, total at 4.5 s (4
		// s when the bonus is 0), and the UI one second after the total.
		Invoke ("ShowScore", 1);	
	}


	// Update is called once per frame
	void Update ()
	{
		
	}

	void OnDisable ()
	{
		DeactiveAll ();
	}

	private void DeactiveAll ()
	{
		obScore.SetActive (false);
		obTime.SetActive (false);
		obBonusScore.SetActive (false);
		obTotalScore.SetActive (false);
		obHighScore.SetActive (false);
		ui.SetActive (false);
	}

	private void ShowScore ()
	{
		obScore.SetActive (true);
		obHighScore.SetActive (true);
		Invoke ("ShowTime", 1.25f);

	}

	private void ShowTime ()
	{
		obTime.SetActive (true);
		Invoke ("ShowBonus", 1.25f);
	}

	private void ShowBonus ()
	{
		obBonusScore.SetActive (true);
		// With no bonus there is nothing to roll, so the total appears sooner.
		if (bonusScore == 0) {
			Invoke ("ShowTotal", 0.5f);
			return;
		}
		obBonusScore.GetComponent<RollNumber> ().begin = 10000;
		obTime.GetComponent<RollNumber> ().Roll (time.timebonus, 0, 1);
		Invoke ("ShowTotal", 1);
	}

	private void ShowTotal ()
	{
		obTotalScore.SetActive (true);
		// High scores are kept per level under "HighScore" plus the level number.
		highScore = PlayerPrefs.GetInt ("HighScore" + GameManager.levelScene, 0);
		Invoke("ShowUI",1);
		if (highScore < totalScore) {
			highScore = totalScore;
			PlayerPrefs.SetInt ("HighScore" + GameManager.levelScene, highScore);
			//submit to google play
			GPSManager.Instance.PutHighestScore ();
			Invoke ("UpdateHighScore", 1);
		}
	}

	private void ShowUI ()
	{
		ui.SetActive (true);
	}

	private void UpdateHighScore ()
	{
		obHighScore.GetComponent<RollNumber> ().UpdateHighScore ();
	}
}
