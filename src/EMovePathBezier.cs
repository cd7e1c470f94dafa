using UnityEngine;

public class EMovePathBezier : MonoBehaviour
{

	public string pathName;
	public float speed;
	public float delayStart;

	// Use this for initialization
	void Start ()
	{
		// A delay of 0 starts at once, without Invoke.
		if (delayStart == 0) {
			StartRun ();

		} else {
			Invoke ("StartRun", delayStart);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	private void StartRun ()
	{
	}
}
