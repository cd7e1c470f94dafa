// Small replacement of the Uni Bullet Hell parts the scripts call: the bullet timer's pause state
// and the spaceship's explosion.
using UnityEngine;

public class UbhSingletonMonoBehavior<T> : MonoBehaviour where T : MonoBehaviour
{
	// The scene's T, else a new object holding one.
	public static T Instance {
		get { return (T)FindObjectOfType (typeof (T)) ?? new GameObject (typeof (T).Name).AddComponent<T> (); }
	}
}

public class UbhTimer : UbhSingletonMonoBehavior<UbhTimer>
{
	public bool paused;

	public void Pause () { paused = true; }

	public void Resume () { paused = false; }
}

public class UbhSpaceship : MonoBehaviour
{
	public GameObject m_explosionPrefab;

	public void Explosion ()
	{
		if (m_explosionPrefab != null)
			Instantiate (m_explosionPrefab, transform.position, transform.rotation);
	}
}
