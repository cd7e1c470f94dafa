using UnityEngine;

public class EffectRelease : MonoBehaviour
{
	public float time;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Counts down from the inspector value and destroys the object once below 0.
		time -= Time.deltaTime;
		if (time < 0f)
			Destroy (gameObject);
	}
}
