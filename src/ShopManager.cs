using UnityEngine;
using System.Collections.Generic;

using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Controls the shop scene. The singleton is assigned in Awake, and tiles and the popup reach the
/// manager through it.
/// </summary>
public class ShopManager : MonoBehaviour
{
	public GameObject storeListContent;
	public ShopPopupDialogScript shopPopupDialog;
	/* Singleton */
	public static ShopManager instance;
	/* Singleton */

	public Text goldText;
	public Text xenText;

	private bool escapeProses = false;
	//boolean buat prevent ESC nge back to before ketika lagi donate

	public Donate donateGameObject;

	public void reloadUIFromProgress()
	{
		goldText.text = PlayerProgress.currentPlayerProgress.currentGold+"";
		xenText.text = PlayerProgress.currentPlayerProgress.currentXen+"";
	}
	
	public void HomeButtonOnClick()
	{
		MusicMixer.getMusicPlayer(0).stop(0.25f);
		SceneManager.LoadScene("BeforeGame");
	}
	
	/* Singleton */
	void Awake()
	{
		// Loading in Awake puts inventory and currency in place before any Start, and
		// prepareStoreListing, run from Start, builds tiles that read the inventory.
		instance = this;
		SaveLoad.Load();
	}
	
	void Start()
	{
		SystemManager _SM = SystemManager.getInstance();

		MusicMixer.getMusicPlayer(0).play("Music/Shop", 0.25f, 0.25f);

		this.prepareStoreListing();
		this.reloadUIFromProgress();
	}
	
	/// <summary>
	/// Builds the listing as follows. The base list is deduplicated by key, with the first entry
	/// kept. Today's daily entries then replace same-key entries or are added as new ones. The
	/// result is sorted by key.
	/// </summary>
	private void prepareStoreListing()
	{
		//Nge clear store listing item
		foreach (Transform child in this.storeListContent.transform)
		{
			GameObject.Destroy(child.gameObject);
		}

		//Nge loop store listing item, untuk dimasukkan ke dalam STORE
		System.DateTime time = System.DateTime.Now;
		// Uses the device's local clock, with Sunday as 0 through Saturday as 6, matching the rows
		// of LIST_SHOP_DIALY.
		int day = (int)time.DayOfWeek;

		List<ShopItemData> new_v2 = new List<ShopItemData>();
		foreach(ShopItemData item in ShopItemData.LIST_SHOP)
		{
			bool already = false;
			foreach (ShopItemData new_v2_item in new_v2)
			{
				if(new_v2_item.itemData.key == item.itemData.key)
				{
					already = true;
				}
			}
			if(already == false)
			{
				new_v2.Add(item);
			}
		}
		// A daily entry replaces the base entry completely, including its displayOnly flag, not
		// only its price.
		foreach (ShopItemData item in ShopItemData.LIST_SHOP_DIALY[day])
		{
			//remove item yg harganya udah keganti
			ShopItemData itemNeedRemove = null;
			foreach (ShopItemData new_v2_item in new_v2)
			{
				if(new_v2_item.itemData.key == item.itemData.key)
				{
					itemNeedRemove = new_v2_item;
				}
			}
			if(itemNeedRemove != null)
			{
				new_v2.Remove(itemNeedRemove);
			}

			new_v2.Add(item);
		}

		// Keys are unique by this point, so the order is fully determined: tiles appear in key
		// order, not in list order.
		new_v2.Sort(
		    delegate(ShopItemData a, ShopItemData b) {
		    	return a.itemData.key.CompareTo(b.itemData.key);
    	});

		foreach (ShopItemData item in new_v2)
		{
			Object _SIDS_Obj = PoolObjectUtil.createObject(ShopItemDisplayScript.shopItemDisplaySPrefab);
		  	GameObject _SIDS = (GameObject)Instantiate(_SIDS_Obj);

		  	//Set parent and transform
		  	_SIDS.name = item.itemData.name;
		  	_SIDS.transform.SetParent(this.storeListContent.transform);
		  	_SIDS.transform.localScale = new Vector3(1, 1, 1);  
		  	//Assign data
		  	_SIDS.GetComponent<ShopItemDisplayScript>().setShopItemData(item);
		}
	}

	public void showShopPopUpDialog(ShopItemDisplayScript sids, ShopItemData sid)
	{	
		// Clicking the tile of the item already shown closes the popup. For any other item, the
		// popup is turned off and on again, which re-runs enable handling on it and its children,
		// and is then refilled.
		if(this.shopPopupDialog.gameObject.activeSelf && this.shopPopupDialog.getShopItemData().itemData.key == sid.itemData.key)
		{
			//Pencet lagi buat matiin info popup
			this.shopPopupDialog.gameObject.SetActive(false);
		} else
		{
			this.shopPopupDialog.gameObject.SetActive(false);
			this.shopPopupDialog.gameObject.SetActive(true);
			this.shopPopupDialog.setShopItemDisplay(sids);
			this.shopPopupDialog.setShopItemData(sid);
		}
	}
	void Update()
	{
		//ESCAPE KEY
		if(Input.GetKeyDown(KeyCode.Escape) && escapeProses == false)
		{
			escapeProses = true;
			bool popUpDisplayed = false;
			// Any object tagged "Global UI" that carries a PopUpMessage counts as an open popup.
			// That popup handles ESC itself, so the shop is not closed underneath it.
			GameObject[] _allGlobalUI = GameObject.FindGameObjectsWithTag("Global UI");
			foreach(GameObject _globalUIChild in _allGlobalUI)
			{
				//Cek apakah PopUpMessage udah dimunculkan
				if(_globalUIChild.GetComponent<PopUpMessage>() != null)
				{
					popUpDisplayed = true;
				}
			}
			if(popUpDisplayed == true)
			{
				escapeProses = false;
				return;
				//Biarin PopUpMessage aja yg ngehandle ESC karena jika diteruskan ke kode bawah, UI MENU akan dimatiin oleh kode bawah
				//sedangkan PopUp masih terbuka 
			}
			// When a Donate object is assigned, ESC goes to its black-screen handler instead of
			// leaving the scene.
			if(donateGameObject != null)
			{
				donateGameObject.BlackScreenOnClick();
			} else
			{
				this.HomeButtonOnClick();
			}
			escapeProses = false;
		}
	}
}
