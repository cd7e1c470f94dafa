/*
 * Routes each clickable button to its action by name. OnMouseUpAsButton plays the optional click
 * sound, restores the scale that OnMouseEnter enlarged, and sends a message named after methodName
 * to this object. The actions load scenes, show interstitial or video ads, pause through
 * Time.timeScale, toggle the sound and music flags in PlayerPrefs, and buy or refund the three
 * pre-level items with gold. gob is a per-button target whose role depends on the method: a popup
 * to show or hide, an off marker, or a dialog that receives forwarded clicks.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonController : MonoBehaviour
{
	/// <summary>
	/// Each value name must match a public method name exactly, because dispatch uses
	/// methodName.ToString(). A value without a matching method is silently ignored, since the
	/// message does not require a receiver.
	/// </summary>
	public enum Method
	{
		Home,
		HomeNotAds,
		Play,
		Replay,
		NextLevel,
		Relife,
		ExitGame,
		Resume,
		Pause,
		ChoseLevel,
		Setting,
		Invite,
		LeadBoard,
		Sound,
		Music,
		ClosePopup,
		CrossAds,
		StartGame,
		ActiveLife,
		ActivePower,
		ActiveSuper,
		InApp,
		YesPopup,
		NoPopup
	}
			
	/// <summary>
	/// Gold prices charged when an item is bought and refunded in full when it is turned off again,
	/// either here or by DialogItemManager.
	/// </summary>
	public const int goldLife = 8000;
	public const int goldPower = 3000;
	public const int goldSuper = 2000;
	[HideInInspector]
	public int level;
	public Method methodName ;
	private Vector3 saveScale;
	public GameObject gob;
	public SoundFollow sound;
	// Use this for initialization
	void Start ()
	{
		// Saved once so that hover enlargement can be undone. OnMouseEnter multiplies the scale by
		// 1.1, e.g. 1 becomes 1.1.
		saveScale = transform.localScale;
	}

	void OnEnable ()
	{
		// A relife button is hidden when the level has already used its relife.
		if (methodName == Method.Relife && GameManager.relifeInlevel)
			gameObject.SetActive (false);
	}
	// Update is called once per frame
	void Update ()
	{	
		// Escape pauses only while the time scale is nonzero, so pressing it again during the
		// pause does nothing here.
		if (methodName == Method.Pause && Input.GetKeyUp (KeyCode.Escape) && Time.timeScale != 0)
			Pause ();
		// A stored value of 0 (also the default) means on; otherwise gob shows the off marker.
		if (methodName == Method.Sound && PlayerPrefs.GetInt ("Sound", 0) != 0)
			gob.SetActive (true);
		if (methodName == Method.Music && PlayerPrefs.GetInt ("Music", 0) != 0)
			gob.SetActive (true);

	}

	public void OnMouseEnter ()
	{
		transform.localScale *= 1.1f;
	}

	public void OnMouseExit ()
	{
		transform.localScale = saveScale;
	}

	public void OnMouseUpAsButton ()
	{
		if (sound != null) {
			sound.PlaySound ();
		}
		transform.localScale = saveScale;

		gameObject.SendMessage (methodName.ToString (), SendMessageOptions.DontRequireReceiver);
	}

	public void InApp ()
	{
		Singleton<DialogInapp>.Instance.Show ();
	}

	public void YesPopup ()
	{
		gob.SendMessage ("OnClickYes", SendMessageOptions.DontRequireReceiver);
	}

	public void NoPopup ()
	{
		gob.SendMessage ("OnClickNo", SendMessageOptions.DontRequireReceiver);
	}

	public void ActiveLife ()
	{
		SpriteRenderer sprite = GetComponent<SpriteRenderer> ();
		// A press on an item that is already bought sells it back: the flag is cleared, the full
		// price is refunded and the icon dims to alpha 0.3. Otherwise the item is bought only if
		// the gold check passes. If it fails, a confirm dialog offers to open the in-app dialog.
		if (ItemManager.life == true) {
			ItemManager.life = false;
			Singleton<GoldInapp>.Instance.UpdateGold (goldLife);
			Color cl = sprite.color;
			cl.a = 0.3f;
			sprite.color = cl;
		} else 
		  if (Singleton<GoldInapp>.Instance.CheckGold (goldLife)) {
			Singleton<GoldInapp>.Instance.UpdateGold (-goldLife);
			ItemManager.life = true;
			Color cl = sprite.color;
			cl.a = 1;
			sprite.color = cl;
		}  
			else { 
			ShowDialog ("Not enough gold.\n Buy more?", () => {
				InApp ();
			});
		}
	}

	public void ShowDialog (string mes, System.Action YesAction)
	{
		Singleton<DialogConfirm>.Instance.Show (mes, YesAction);

	}

	public void ActivePower ()
	{
		SpriteRenderer sprite = GetComponent<SpriteRenderer> ();
		// Same buy-or-refund toggle as ActiveLife, priced at 3000 gold.
		if (ItemManager.powerUp == true) {
			ItemManager.powerUp = false;
			Singleton<GoldInapp>.Instance.UpdateGold (goldPower);
			Color cl = sprite.color;
			cl.a = 0.3f;
			sprite.color = cl;
		} else 
		if (Singleton<GoldInapp>.Instance.CheckGold (goldPower)) {
			Singleton<GoldInapp>.Instance.UpdateGold (-goldPower);
			ItemManager.powerUp = true;
			Color cl = sprite.color;
			cl.a = 1;
			sprite.color = cl;
		}  
		else { 
			ShowDialog ("Not enough gold.\n Buy more?", delegate {
				InApp ();
			});
		}
	}



	public void ActiveSuper ()
	{
		SpriteRenderer sprite = GetComponent<SpriteRenderer> ();
		// Same buy-or-refund toggle, priced at 2000 gold.
		if (ItemManager.superPower == true) {
			ItemManager.superPower = false;
			Singleton<GoldInapp>.Instance.UpdateGold (goldSuper);
			Color cl = sprite.color;
			cl.a = 0.3f;
			sprite.color = cl;
		}  else
		if (Singleton<GoldInapp>.Instance.CheckGold (goldSuper)) {
			Singleton<GoldInapp>.Instance.UpdateGold (-goldSuper);
			ItemManager.superPower = true;
			Color cl = sprite.color;
			cl.a = 1;
			sprite.color = cl;
		} 
		else { 
			ShowDialog ("Not enough gold.\n Buy more?", delegate {
				InApp ();
			});
		}
	}
	//-----------------------------------------------------//
	public void Home ()
	{
		Singleton<AdmobManager>.Instance.ShowInterstitial ();
		SceneManager.LoadScene ("Home");
	}

	public void Play ()
	{
		ChoseLevel ();
	}

	public void HomeNotAds ()
	{

		SceneManager.LoadScene ("Home");
	}

	public void Replay ()
	{
		GameManager.state = GameManager.State.StartGame;
		Singleton<AdmobManager>.Instance.ShowInterstitial ();
		SceneManager.LoadScene ("Loading");
	}

	public void NextLevel ()
	{
		// Levels go up to 36. From level 36 the button goes home instead of loading a 37th level.
		if (GameManager.levelScene < 36) {
			GameManager.levelScene++;
			Singleton<AdmobManager>.Instance.ShowInterstitial ();
			SceneManager.LoadScene ("Loading");
		} else {
			Home ();
		}
		
	}

	public void Relife ()
	{
		// Relife needs a ready video and is allowed once per level. The popup held in gob closes
		// before the game manager revives the player.
		if (Singleton<AdmobManager>.Instance.CheckVideo () && !GameManager.relifeInlevel) {
			Singleton<AdmobManager>.Instance.ShowVideo (); 
			gob.SetActive (false);
			Singleton<GameManager>.Instance.Relife ();
		}
	}

	public void ExitGame ()
	{
		Application.Quit ();
	}

	public void Resume ()
	{
		gob.SetActive (false);
		Time.timeScale = 1;
	}

	public void Pause ()
	{
		// Pausing outside the Playing state is ignored.
		if (GameManager.state != GameManager.State.Playing)
			return;
		gob.SetActive (true);
		// A time scale of 0 freezes time-based motion until Resume sets it back to 1.
		Time.timeScale = 0;
	}

	public void Invite ()
	{
		RenbeDor.BF.InviteFB ();
	}

	public void LeadBoard ()
	{
		GPSManager.Instance.AuthenticateAndShowLeaderBoard ();
	}

	public void Setting ()
	{
		gob.SetActive (true);
	}

	public void ChoseLevel ()
	{
		SceneManager.LoadScene ("ChoseLevel");
	}

	public void Sound ()
	{
		// Toggle between 0 and 1; gob is the off marker and is shown when the value becomes 1.
		if (PlayerPrefs.GetInt ("Sound", 0) == 0) {
			PlayerPrefs.SetInt ("Sound", 1);
			gob.SetActive (true);
		} else {
			PlayerPrefs.SetInt ("Sound", 0);
			gob.SetActive (false);
		}
	}

	public void Music ()
	{
		// Same 0/1 toggle as Sound, stored under its own key.
		if (PlayerPrefs.GetInt ("Music", 0) == 0) {
			PlayerPrefs.SetInt ("Music", 1);
			gob.SetActive (true);
		} else {
			PlayerPrefs.SetInt ("Music", 0);
			gob.SetActive (false);
		}
	}

	public void ClosePopup ()
	{
		gob.SetActive (false);
	}

	public void CrossAds ()
	{
		gob.SendMessage ("OnClickFloatAds", SendMessageOptions.DontRequireReceiver);
	}

	public void StartGame ()
	{
		// Marks the item choices as kept, so the item dialog closing during the scene change does
		// not refund them.
		DialogItemManager.check = true;
		SceneManager.LoadScene ("Loading");

	}

}
