/*
 * In-app purchase dialog. Show slides it to y 0 over 0.3 seconds, and Hide or OnClickNo snaps it
 * back to the position saved in Start.
 */
using UnityEngine;
using DG.Tweening;

public class DialogInapp : Singleton<DialogInapp>
{

	private Vector3 savePosition;
	// Use this for initialization
	void Start ()
	{
		savePosition = transform.position;
	}

	void OnEnable ()
	{
	}

	void OnDisable ()
	{
	}

	public void Hide ()
	{
		transform.position = savePosition;		
	}

	public void Show ()
	{
		transform.DOMoveY (0, 0.3f).SetEase (Ease.OutQuad);
	}

	public void OnClickNo ()
	{
		Hide ();
	}
}
