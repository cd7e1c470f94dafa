using UnityEngine;

/// <summary>
/// The run's score, on the object tagged Score. Kills add their points.
/// </summary>
public class Score : MonoBehaviour
{
	public TextMesh mesh;
	public int score;

	public void AddPoint (int point)
	{
		score += point;
		if (mesh == null)
			return;
		mesh.text = score + "";
	}
}
