/*
 * Keeps a bullet container alive only while it has bullet children. With bull false, the object is
 * destroyed once it has no children. With bull true, it deactivates itself when no child is
 * active, and re-enabling it reactivates every child.
 */
using UnityEngine;

public class BulletAutoRelease:MonoBehaviour
{

	public bool bull;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (transform.childCount == 0 && !bull)
			Destroy (gameObject);
		CheckChild ();
	}

	public void CheckChild ()
	{
		if (!bull)
			return;
		bool check = false;
		for (int i=0; i<transform.childCount; i++) {
			if (transform.GetChild (i).gameObject.activeInHierarchy == true)
				check = true;
		}
		if (!check)
			gameObject.SetActive (false);
	}

	void OnDisable ()
	{
		if (!bull)
			return;
	}

	void OnEnable ()
	{
		if (!bull)
			return;
		for (int i=0; i<transform.childCount; i++) {
			transform.GetChild (i).gameObject.SetActive (true);
		}

	}
}
