using UnityEngine;
using UnityEngine.UI;

public class ShopItemDisplayItemDescriptionAttribute : MonoBehaviour
{
	public static string sPrefab = "Prefabs/Shop/ItemDescriptionAttribute";
	
	public Text textImage;
	public Image image;
	public Text text;

	/// <summary>
	/// This only ever sets the colour to red, never back. Each row is built from a freshly
	/// instantiated prefab.
	/// </summary>
	public void setData(Sprite sprite, string _text, string point, bool isRed)
	{
		this.text.text = point;
		if(isRed)
		{
			this.text.color = new Color(1, 0, 0);
		}
		this.textImage.text = _text; //Text Image bukan text attribute
		this.image.sprite = sprite;

		this.textImage.gameObject.SetActive(true);
		this.image.gameObject.SetActive(true);
		// The icon is hidden when there is no sprite, as with descriptionAttr rows, which pass
		// null.
		if(this.image.sprite == null)
		{
			this.image.gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// With endPrefix "*", 5 gives "+5*", 0 gives "+0*", and -3 gives "-3*" in red.
	/// </summary>
	public void setData(Sprite sprite, string _text, int point, string endPrefix)
	{
		bool isRed = false;
		string pointToStr = "+0";
		if(point >= 0)
		{
			pointToStr = "+"+point; //Jika lebih dari 0 maka akan ada tanda plus di kiri text nya
		} else
		{
			pointToStr = ""+point;
			isRed = true;
		}
		
		pointToStr = pointToStr+endPrefix; //Menambahkan prefix di belakang

		setData(sprite, _text, pointToStr, isRed);
	}
}
