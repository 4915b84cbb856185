/*
 * MonoBehaviour whose recreateContent hook, called by UIMenuScript before the arcade panel opens,
 * does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelBorderArcadeScript : MonoBehaviour {
	
	public void recreateContent() {
	}

}
