using UnityEngine;

/// <summary>
/// Shows a number on this object's TextMesh, counting from begin to end over the roll's time and
/// landing exactly on end.
/// </summary>
public class RollNumber : MonoBehaviour
{
	public int begin;
	public int end;
	public float timeRoll = 1;
	// Set on the win dialog's high-score display.
	public bool isHighScore;
	float time;
	float sec;
	bool rolling;

	// The high-score display shows the level's saved high score when it appears.
	void OnEnable ()
	{
		if (isHighScore)
			Roll (0, PlayerPrefs.GetInt ("HighScore" + GameManager.levelScene, 0), 0);
	}

	// Update is called once per frame
	void Update ()
	{
		if (!rolling)
			return;
		sec += Time.deltaTime;
		int number = end;
		if (sec < time)
			number = begin + (int)((end - begin) * sec / time);
		else
			rolling = false;
		GetComponent<TextMesh> ().text = number + "";
	}

	public void SetRoll ()
	{
		Roll (begin, end, timeRoll);
	}

	public void Roll (int from, int to, float time)
	{
		begin = from;
		end = to;
		this.time = time;
		sec = 0;
		rolling = true;
	}

	/// <summary>
	/// Rolls from the shown high score up to the one saved for the current level.
	/// </summary>
	public void UpdateHighScore ()
	{
		Roll (end, PlayerPrefs.GetInt ("HighScore" + GameManager.levelScene, 0), timeRoll);
	}
}
