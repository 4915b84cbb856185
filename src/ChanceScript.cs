/*
 * Shows up to five scene objects one at a time by number and hides them all together. A call to
 * controlX with 1 to 5 activates the matching object and leaves the others as they are, so shown
 * objects build up until a call with 0 deactivates all five.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ChanceScript : MonoBehaviour {
    public GameObject gobjX1;
    public GameObject gobjX2;
    public GameObject gobjX3;
    public GameObject gobjX4;
    public GameObject gobjX5;

    void Awake () {
		
	}

    void Update()
    {

    }

    /// <summary>
    /// Any value outside 0 to 5 changes nothing.
    /// </summary>
    public void controlX(int _x)
    {
        if(_x == 1)
        {
            this.gobjX1.SetActive(true);
        }
        else if(_x == 2)
        {
            this.gobjX2.SetActive(true);
        }
        else if(_x == 3)
        {
            this.gobjX3.SetActive(true);
        }
        else if (_x == 4)
        {
            this.gobjX4.SetActive(true);
        }
        else if (_x == 5)
        {
            this.gobjX5.SetActive(true);
        }
        else if(_x == 0)
        {
            this.gobjX1.SetActive(false);
            this.gobjX2.SetActive(false);
            this.gobjX3.SetActive(false);
            this.gobjX4.SetActive(false);
            this.gobjX5.SetActive(false);
        }
    }
}
