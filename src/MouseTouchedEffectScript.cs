/*
 * Places the first child at mousePosition on the first Update after creation. It hides the child
 * until then, and Kill destroys the whole object.
 */
using UnityEngine;

public class MouseTouchedEffectScript : MonoBehaviour {

    public Vector3 mousePosition = new Vector3(0, 0, 0);

    public bool first = true;

    void Awake() {
        RectTransform g = transform.GetChild(0).GetComponent<RectTransform>();
        g.gameObject.SetActive(false);
    }

    public void updatePosition() {
        RectTransform g = transform.GetChild(0).GetComponent<RectTransform>();
        // Screen position minus half the canvas's pixel size gives an offset from the canvas
        // centre. Dividing by scaleFactor converts it to canvas units. For example, with a
        // 1280x720 rect, scale 1.5 and mouse at (1200, 540), temp is (240, 0) and the anchored
        // position is (160, 0).
        Vector3 temp = new Vector3(mousePosition.x-(GetComponent<RectTransform>().rect.width * GetComponent<Canvas>().scaleFactor) / 2, mousePosition.y - (GetComponent<RectTransform>().rect.height * GetComponent<Canvas>().scaleFactor) / 2, 0);
        g.anchoredPosition = new Vector3(temp.x / GetComponent<Canvas>().scaleFactor, temp.y / GetComponent<Canvas>().scaleFactor);
        g.gameObject.SetActive(true);
    }

    public void Update() {
        // Positioning waits for the first Update rather than Awake, so a creator can set
        // mousePosition after instantiating. The child, hidden in Awake, appears only once placed.
        if (first) {
            first = false;
            updatePosition();
        }
    }

    public void Kill() {
        Destroy(gameObject);
    }
}
