/*
 * Activates the Google Play Games platform on Awake. ShowGameCenter, which only works in the
 * "GameOver" or "Menu" state, signs the user in if needed. After a successful sign-in,
 * ProcessAuthentication reports the stored "HiScore" to leaderboardID and opens the leaderboard
 * UI.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

public class GameCenterManager : MonoBehaviour {

	public static string leaderboardID = "YOUR_LEADERBOARD_ID";

	void Awake ()
	{
		PlayGamesPlatform.Activate ();
	}

	public void AuthenticateUser ()
	{
		if (!Social.localUser.authenticated) {
			// Authentication finishes asynchronously, so the score is reported from the callback
			// only when success is true.
			Social.localUser.Authenticate ((bool success) => {
				ProcessAuthentication (success);
			});
		} else {
			ProcessAuthentication (true);
		}
	}

	public void ShowGameCenter ()
	{
		if (SceneManager.gameState == "GameOver" || SceneManager.gameState == "Menu") {
			Managers.soundManager.PlayClickSound ();
			AuthenticateUser ();
		}
	}

	void ProcessAuthentication (bool success)
	{
		if (success) {
			//hard coded the leaderboard ID here
			Social.ReportScore (PlayerPrefs.GetInt ("HiScore"), leaderboardID, null);
			PlayGamesPlatform.Instance.LoadScores (leaderboardID, null);
			Social.LoadScores (leaderboardID, null);
			PlayGamesPlatform.Instance.ShowLeaderboardUI (leaderboardID);
			Social.ShowLeaderboardUI ();
		}
	}

	void ProcessAchievement (IAchievement[] achievements)
	{
	}

	public void ReportAchievements ()
	{
	}

	void LoadScoreCallback (bool result)
	{
		if (result) {

		}
	}

}
