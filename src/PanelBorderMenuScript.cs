/*
 * Slides a list of menu items horizontally in and out. Init records each item's laid-out position
 * and an off-screen target, and showMenu tweens x between the two with LeanTween. The isShow flag
 * makes repeated show calls, or repeated hide calls, start no new tweens.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class PanelBorderMenuScript : MonoBehaviour {
	
	public List<GameObject> 		listMenu=new List<GameObject>();
	private List<Vector2>			posListMenu=new List<Vector2>();
	private List<Vector2>			posTargetListMenu=new List<Vector2>();

	private bool isShow=false;

	private bool alreadyInit;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Runs once; later calls return at once. For an item laid out at x=50, the stored target is
	/// x=-150 and the item is moved to x=-50, with y unchanged, until the first show.
	/// </summary>
	public void Init() {
		if(alreadyInit) {
			return;
		}
		alreadyInit=true;
		//set
		posListMenu.Clear();
		posTargetListMenu.Clear();
		for(int i=0;i<listMenu.Count;i++) {
			posListMenu.Add(listMenu[i].GetComponent<RectTransform>().anchoredPosition);
			posTargetListMenu.Add(3*-listMenu[i].GetComponent<RectTransform>().anchoredPosition);
			listMenu[i].GetComponent<RectTransform>().anchoredPosition=new Vector3(-listMenu[i].GetComponent<RectTransform>().anchoredPosition.x,listMenu[i].GetComponent<RectTransform>().anchoredPosition.y);
		}
	}

	public void showMenu(bool hide=false,float time=0.4f) {
		if(!hide) {
			for(int i=0;i<listMenu.Count;i++) {
				// Items already shown are not tweened again; showing runs from the target x back
				// to the stored x with an overshooting ease.
				if(!isShow) {
					LeanTween.value(listMenu[i], (float val, object obj)=> {
						Vector2 posObj=((GameObject)obj).GetComponent<RectTransform>().anchoredPosition;
						((GameObject)obj).GetComponent<RectTransform>().anchoredPosition=(new Vector2(val,posObj.y));
					},posTargetListMenu[i].x ,posListMenu[i].x , time).setEase(LeanTweenType.easeOutBack);
				}
			}
			isShow=true;
		}else {
			for(int i=0;i<listMenu.Count;i++) {
				if(isShow) {
					LeanTween.value(listMenu[i], (float val, object obj)=> {
						Vector2 posObj=((GameObject)obj).GetComponent<RectTransform>().anchoredPosition;
						((GameObject)obj).GetComponent<RectTransform>().anchoredPosition=(new Vector2(val,posObj.y));
					},posListMenu[i].x, posTargetListMenu[i].x , time).setEase(LeanTweenType.easeOutBack);
				}
			}
			isShow=false;
		}
	}

}
