/*
 * Runs one level's lifecycle. Start loads and spawns the "Level"+levelScene prefab and preloads
 * ads. Update moves StartGame to Playing after two seconds and polls for Win or GameOver each
 * frame. checkD limits the end dialogs: Win schedules ShowWin every frame until the first run sets
 * checkD, and the dialog's active check stops repeats. Relife clears checkD so a later end can
 * show again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class GameManager : Singleton<GameManager> {
	public GameObject dialogWin;
	public GameObject dialogLose;
	public static bool relifeInlevel = false;
	public GameObject player;
	public static State state = State.Playing;
	public static int levelScene = 1;
	public GameObject goldObj;
	public GameObject uiObj;
	float sec;
	bool checkD;

	void Start () {
		relifeInlevel = false;
		state = State.StartGame;
		GameObject levelPre = (GameObject)Resources.Load("Level" + levelScene);
		Instantiate(levelPre, Vector3.zero, Quaternion.identity);
		Singleton<AdmobManager>.Instance.RequestInterstitial();
		Singleton<AdmobManager>.Instance.RequestVideo();
	}

	public void Relife() {
		ShowUiObj();
		state = State.Playing;
		// -4.0f * 100 places the player at local y -400.
		player.transform.localPosition = new Vector3(0, -4.0f * 100, 0);
		player.SetActive(true);
		Singleton<Player>.Instance.Relife();
		relifeInlevel = true;
		UbhSingletonMonoBehavior<UbhTimer>.Instance.Resume();
		// Cleared so a later win or loss can schedule its dialog again.
		checkD = false;
	}

	public void EndRelife() {
	}

	void Update () {
		if(state == State.StartGame) {
			// StartGame lasts two seconds.
			sec += Time.deltaTime;
			if(sec >= 2.0f) {
				state = State.Playing;
				sec = 0;
			}
		}
		if(state ==  State.Win) {
			Win();
		}
		if(state == State.GameOver) {
			GameOver();
		}
	}

	void Win() {
		if(!checkD) {
			Invoke("ShowWin", 2.0f);
		}
	}

	void ShowWin() {
		checkD = true;
		if(!dialogWin.activeInHierarchy) {
			dialogWin.SetActive(true);
			goldObj.SetActive(true);
			Singleton<GoogleAnalyticManager>.Instance.ReportEvent(EventCategory.LevelPassed, "Level_V4:" + levelScene + "  Passed . Power : " + Singleton<Player>.Instance.GetComponent<PlayerController>().levelBull + " .  Time :" + Singleton<TimeController>.Instance.timebonus );
			// SAve level
			if (levelScene == PlayerPrefs.GetInt ("Level", 1) && levelScene <= 36) {
				SingletonGame<GPSManager>.Instance.PutLevel (PlayerPrefs.GetInt ("Level", 1));
				StartCoroutine (ShowGold (1000 + (levelScene - 1) * 100));

				if (levelScene < 36)
					PlayerPrefs.SetInt ("Level", PlayerPrefs.GetInt ("Level", 1) + 1);
			} else {
				StartCoroutine (ShowGold ((1000 + (levelScene - 1) * 100) / 10));
			}
			HideUiObj();
			player.SetActive(false);
		}
	}

	/// <summary>
	/// Gold is added two seconds after the dialog opens.
	/// </summary>
	IEnumerator ShowGold(int goldUp) {
		yield return new WaitForSeconds (2.0f);
		Singleton<GoldInapp>.Instance.UpdateGold (goldUp);

	}

	void ShowLose() {
		checkD = true;
		if(!dialogLose.activeInHierarchy) {
			dialogLose.SetActive(true);
			HideUiObj();
			Singleton<GoogleAnalyticManager>.Instance.ReportEvent(EventCategory.LevelFail, "Level_V4:" + levelScene + "  Lose ." + 
				SingletonGame<LevelManager>.Instance.GetWave() + " .  Time :" + Singleton<TimeController>.Instance.timebonus);
		}
	}

	void HideUiObj() {
		uiObj.transform.DOLocalMoveY(-2.5f, 1f);
	}

	void ShowUiObj() {
		uiObj.transform.DOLocalMoveY(0f, 1f);
	}

	void GameOver() {
		if(!checkD) {
			UbhSingletonMonoBehavior<UbhTimer>.Instance.Pause();
			Invoke("ShowLose", 2.0f);
			// Set at once, so GameOver schedules ShowLose and pauses the timer only once.
			checkD = true;
		}
	}
	public enum State
	{
		GameOver,
		Playing,
		StartGame,
		Pause,
		Win
	}
}
