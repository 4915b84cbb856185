using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// Travel panel of the menu. recreateContent lists one button per trip of TravelData (NO_TRAVEL
/// left out) under listTravel; choosing one asks first, then TravelManager starts the trip.
/// </summary>
public class AllMenuTravelOnClick : MonoBehaviour
{
    // A Button with a child "Text" for the trip's name.
    public static readonly string sPrefabItem = "Prefabs/UI/TravelItem";

    public GameObject listTravel;

    public void recreateContent()
    {
        // Destroy is deferred to the end of the frame; the new items are added after the old ones.
        foreach (Transform child in listTravel.transform)
        {
            Destroy(child.gameObject);
        }

        foreach (TravelData travelData in TravelData.DATA)
        {
            if (travelData.id == TravelData.DURATION.NO_TRAVEL)
            {
                continue;
            }

            GameObject item = Instantiate(PoolObjectUtil.createObject(sPrefabItem)) as GameObject;
            item.name = travelData.name;
            item.transform.SetParent(listTravel.transform, false);
            item.transform.localScale = new Vector3(1, 1, 1);
            item.transform.Find("Text").GetComponent<Text>().text = travelData.name;

            int duration = (int)travelData.id;
            Button button = item.GetComponent<Button>();
            button.onClick.AddListener(new UnityAction(() => {
                travelOnClick(duration);
            }));
        }
    }

    /// <summary>
    /// duration is a TravelData.DURATION value. The trip starts only on yes.
    /// </summary>
    private void travelOnClick(int duration)
    {
        TravelData travelData = TravelData.DATA[duration];
        string message = string.Format("Go travelling for {0}?\nYour Slimes will wait at home until you come back.", travelData.name);

        SystemManager.ShowPopUp(PopUpMessage.TYPE.YES_NO, message, null, () => {
            GameManager.getInstance().travelManager.startTravel(travelData.id);
        });
    }
}
