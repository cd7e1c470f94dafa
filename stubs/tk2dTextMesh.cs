// Plain stand-in of 2D Toolkit's text mesh (tk2dTextMesh): it holds its text.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	public string text;
}
