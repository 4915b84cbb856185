/*
 * Sets a grid's constraint count to how many cells fit in the holder's height, then scrolls back
 * to the start. For example, a 500-unit holder with 120-unit cells gives floor(4.17) = 4.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopItemDisplayListLayoutScript : MonoBehaviour
{
	public ScrollRect scrollRect;
	
	void Start()
	{
		
	}
	
	void Update()
	{
		
	}
	
	private void recreateColumn()
	{
		GridLayoutGroup component = this.gameObject.GetComponent<GridLayoutGroup>();
		float cellHeight = component.cellSize.y;
		
		RectTransform rectTransform = this.gameObject.GetComponent<RectTransform>();
		float holderHeight = rectTransform.rect.height;
		
		int column = (int)Mathf.Floor(holderHeight / cellHeight);
		component.constraintCount = column;
		
		scrollRect.horizontalNormalizedPosition = 0;
		this.scrollRect.normalizedPosition = new Vector2(0, 0);
	}
}
