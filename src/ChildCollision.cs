/*
 * Forwards mouse presses on this object's collider to a delegate, which must be set through
 * TouchDelegate before the first press.
 */
using UnityEngine;

public class ChildCollision : MonoBehaviour {

	public delegate void OnTouchedDelegate(GameObject touchedObject);

	private OnTouchedDelegate touchDelegate;

	public ChildCollision.OnTouchedDelegate TouchDelegate { set { this.touchDelegate = value; } }

	void OnMouseDown() {
		touchDelegate(gameObject);
	}
}
