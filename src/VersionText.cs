/*
 * On Awake, shows Application.version in this object's Text component, if it has one.
 */
using UnityEngine;

public class VersionText : MonoBehaviour {

	// Use this for initialization
	private void Awake () {
        if (GetComponent<UnityEngine.UI.Text>() != null) {
            GetComponent<UnityEngine.UI.Text>().text = Application.version;
        }
	}
}
