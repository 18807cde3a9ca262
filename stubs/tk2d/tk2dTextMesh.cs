// Stands in for 2D Toolkit's tk2dTextMesh: a text mesh whose text is kept, nothing drawn.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	public string text { get; set; }
}
