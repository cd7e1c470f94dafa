using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Pools of instances of the prefab that Resources.Load gives for each pool name.
/// </summary>
public class PoolUtils
{
	static Dictionary<string, List<Transform>> pools = new Dictionary<string, List<Transform>> ();

	/// <summary>
	/// Reuses an inactive instance, else makes one; places and activates it.
	/// </summary>
	public static T Spawn<T> (string pool, Vector3 position, Quaternion rotation)
	{
		List<Transform> items;
		if (!pools.TryGetValue (pool, out items))
			pools [pool] = items = new List<Transform> ();
		// Instances destroyed by a scene change are not reused.
		items.RemoveAll (t => t == null);
		Transform item = items.Find (t => !t.gameObject.activeSelf);
		if (item == null) {
			item = ((GameObject)Object.Instantiate (Resources.Load (pool), position, rotation)).transform;
			items.Add (item);
		} else {
			item.position = position;
			item.rotation = rotation;
			item.gameObject.SetActive (true);
		}
		return item.GetComponent<T> ();
	}

	public static void Despawn (Transform item)
	{
		item.gameObject.SetActive (false);
	}
}
