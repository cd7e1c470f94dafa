// Plain stand-in of the AdMob ad manager, an ad service that is not rebuilt: it logs the ads it
// shows; a requested video is ready until it is shown.
using UnityEngine;

public class AdmobManager : MonoBehaviour
{
	public int interstitialsShown;
	bool videoReady;

	public void RequestInterstitial ()
	{
		Debug.Log ("Interstitial requested");
	}

	public void ShowInterstitial ()
	{
		interstitialsShown++;
		Debug.Log ("Interstitial shown");
	}

	public void RequestVideo ()
	{
		videoReady = true;
	}

	public bool CheckVideo ()
	{
		return videoReady;
	}

	public void ShowVideo ()
	{
		videoReady = false;
		Debug.Log ("Video shown");
	}
}
