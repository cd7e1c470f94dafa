/*
 * A single confirm dialog. Show slides it to y 0, sets its message and keeps the Yes action.
 * Either answer snaps it back to the position saved in Start, and Yes runs the action before
 * hiding.
 */
using UnityEngine;
using DG.Tweening;

public class DialogConfirm : Singleton<DialogConfirm>
{



	private Vector3 savePosition;
	private System.Action YesAction;
	public TextMesh txtMesh;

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

	private void Hide ()
	{
		transform.position = savePosition;
	}

	public void Show (string content, System.Action OnYesAction = null)
	{
		transform.DOMoveY (0, 0.3f).SetEase (Ease.OutQuad);
		// A new Show replaces any pending action. A null action makes Yes simply close the dialog.
		YesAction = OnYesAction;
		txtMesh.text = content;
	}

	public void OnClickNo ()
	{
		Hide ();
	}

	public void OnClickYes ()
	{
		if (YesAction != null)
			YesAction ();
		Hide ();
	}
}
