/*
 * Wraps Google Play Games for leaderboards and achievements. Start activates the platform when
 * IsActive is set, and when IsAuthenticate is also set it signs in with no follow-up action. The
 * methods that show a UI sign in first when needed and then open it. The reporting methods instead
 * return quietly when the player is not signed in. PutLevel and PutHighestScore post to
 * LeaderBoards[0] and LeaderBoards[1], so the list needs at least two entries.
 */
using UnityEngine;
using GooglePlayGames;
using System.Collections.Generic;

public class GPSManager : SingletonGame<GPSManager> {
	public bool IsActive;
	public bool IsAuthenticate;
	public List<string> LeaderBoards;

	void Start() {
		if(IsActive) {
			PlayGamesPlatform.Activate();
			if(IsAuthenticate) {
				if(!PlayGamesPlatform.Instance.IsAuthenticated()) {
					Authenticate(null);
				}
			}
		}
	}

	/// <summary>
	/// The callback runs only when sign-in succeeds; a failed sign-in or a null callback does
	/// nothing.
	/// </summary>
	void Authenticate(System.Action callback) {
		UnityEngine.Social.localUser.Authenticate ((bool success) => {
			if(success && callback != null) {
				callback();
			}
		});
	}

	/// Show leader board default
	public void AuthenticateAndShowLeaderBoard() {
		if(!PlayGamesPlatform.Instance.IsAuthenticated()) {
			Authenticate(ShowAllLeaderBoard);
		}
		else {
			ShowAllLeaderBoard();
		}
	}

    public void ShowLeaderBoard(string leaderBoard)
    {
        PlayGamesPlatform.Instance.ShowLeaderboardUI(leaderBoard);
    }

    public void ShowAllLeaderBoard()
    {
        PlayGamesPlatform.Instance.ShowLeaderboardUI();
    }

	public void UnLockAchievement(string achievement, System.Action callBackSuccess) {
		if(!PlayGamesPlatform.Instance.IsAuthenticated())
			return;
		PlayGamesPlatform.Activate();
		// A progress of 100 marks the achievement as fully unlocked. callBackSuccess runs only
		// when the report succeeds.
		Social.ReportProgress(achievement, 100, (bool success) => {
			if(success && callBackSuccess != null) callBackSuccess();
		});
	}

	public void ShowAchievementUI() {
		if(!PlayGamesPlatform.Instance.IsAuthenticated()) {
			Authenticate(Social.ShowAchievementsUI);
		}
		else {
			Social.ShowAchievementsUI();
		}
	}

	public void PutScore(long score, string leaderBoard) {
		if(!PlayGamesPlatform.Instance.IsAuthenticated())
			return;
		PlayGamesPlatform.Activate();
		// The result of the report is ignored.
		Social.ReportScore(score, leaderBoard, (bool success) => {});
	}

	public void PutLevel(int level) {
		// The level number is posted as the score on the first leaderboard.
		PutScore(level, LeaderBoards[0]);
	}

	public void PutHighestScore() {
		// Sums the keys HighScore1 to HighScore36, with missing keys counting as 0. For example,
		// HighScore1 = 500 and HighScore2 = 300 with no others sends 800.
		int score = 0;
		for(int i = 1; i <= 36; i++) {
			score += PlayerPrefs.GetInt("HighScore" + i, 0);
		}
		PutScore(score, LeaderBoards[1]);
	}
}
