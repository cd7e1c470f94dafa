/*
 * Home screen button handlers. StartGame opens level selection, LeaderBoard asks GPSManager to
 * sign in and show the leaderboard, and InviteFB sends a Facebook app invite built from the app
 * id.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Facebook.Unity;


public class ButtonHomeController : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void StartGame ()
	{
		SceneManager.LoadScene ("ChoseLevel");
	}

	public void Setting ()
	{
		
	}

	public void LeaderBoard ()
	{
		GPSManager.Instance.AuthenticateAndShowLeaderBoard ();
	}

	public void InviteFB ()
	{
		FB.Mobile.AppInvite (new System.Uri ("https://fb.me/" + FB.AppId), null,
			null);
	}
}
