// Stand-in for 2D Toolkit's tk2dTextMesh: a component that holds the text it shows.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour {
	public string text;
}
