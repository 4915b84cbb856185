/*
 * Holds an image and a text reference for a help content prefab.
 */
using UnityEngine;
using UnityEngine.UI;

public class HelpContent1ImageScript : MonoBehaviour {
	public static readonly string sPrefab = "Prefabs/UI/Help/Help-Content-1Image";

	public Image image;
	public Text text;

	void Awake() {
		
	}

}
