using UnityEngine;

namespace MoreMountains.CorgiEngine
{
	/// <summary>
	/// A small script to test path style movement
	/// </summary>
	public class EMove : MonoBehaviour
	{
		/// <summary>
		/// Only OnDrawGizmos has a body, and it returns early unless playing with
		/// originalPositionSet.
		/// </summary>
		public Vector3[] paths;
		private Vector3 originalPosition;
		public bool originalPositionSet=false;

		// Use this for initialization
		void Start ()
		{
		}
	
		// Update is called once per frame
		void Update ()
		{

		}

		void OnDrawGizmos()
		{
			if (!Application.isPlaying ||!originalPositionSet) {
				return;
			}
		}
	}
}
