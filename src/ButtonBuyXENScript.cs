/*
 * Opens the donate view on click and stores the returned object on GameManager if one exists,
 * otherwise on ShopManager, otherwise drops it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonBuyXENScript: MonoBehaviour, IPointerClickHandler {

    public void OnPointerClick(PointerEventData eventData) {
        if (GameManager.getInstance() != null) {
            GameManager.getInstance().donateGameObject = SystemManager.ShowDonate();
        } else if (ShopManager.instance != null) {
            ShopManager.instance.donateGameObject = SystemManager.ShowDonate();
        } else {
            SystemManager .ShowDonate();
        }
    }
}
