/*
 * Swaps the active background scene and pans the main camera between that scene's slots.
 * setActiveScene must run before moveCameraToSlot, because the camera move reads slot positions
 * from the spawned scene's data. Both methods can write the choice to player progress and save at
 * once.
 */
using UnityEngine;

public class BackgroundSceneManager : MonoBehaviour
{
    public BackgroundSceneScript backgroundSceneActive;
    public Camera mainCamera;
    public GameObject backgroundGroup;

    /// <summary>
    /// Returns false and changes nothing when key is not a SCENE_TYPE value, for example 3.
    /// Otherwise it destroys the previous scene object and spawns the new prefab, which must carry
    /// a BackgroundSceneScript.
    /// </summary>
    public bool setActiveScene(int key, bool saveToProgress)
    {
        if(System.Enum.IsDefined(typeof(BackgroundSceneData.SCENE_TYPE), key))
        {
            if (saveToProgress)
            {
                PlayerProgress.currentPlayerProgress.activeBackgroundSceneType = key;
                SaveLoad.Save();
            }
            //Destroy active scene
            if (backgroundSceneActive != null)
            {
                Destroy(backgroundSceneActive.gameObject);
            }

            BackgroundSceneData bsd = BackgroundSceneData.DATA[key];
            GameObject bg = Instantiate(PoolObjectUtil.createObject(bsd.sPrefab)) as GameObject;
            if(backgroundGroup != null)
            {
                bg.transform.SetParent(backgroundGroup.transform);
            }
            backgroundSceneActive = bg.GetComponent<BackgroundSceneScript>();
            backgroundSceneActive.setData(bsd);

            return true;
        }
        return false;
    }

    /// <summary>
    /// Tweens the camera to the slot's x and y over 0.5 s, or at once when isSkip is set, and keeps
    /// the camera's current z. An index at or past the slot count moves and saves nothing, yet the
    /// monitoring UI is still refreshed.
    /// </summary>
    public void moveCameraToSlot(int arraySlot, bool forceSave = true, bool isSkip = false)
    {
        if(arraySlot < backgroundSceneActive.getData().slotWorldPosition.Length && mainCamera != null)
        {
            LeanTween.moveLocal(
                mainCamera.gameObject, 
                new Vector3(
                    backgroundSceneActive.getData().slotWorldPosition[arraySlot].x, 
                    backgroundSceneActive.getData().slotWorldPosition[arraySlot].y, 
                    mainCamera.gameObject.transform.position.z), 
                    isSkip ? 0f : 0.5f);
            if (forceSave)
            {
                PlayerProgress.currentPlayerProgress.setActiveSlotMonitoring(arraySlot);
                SaveLoad.Save();
            }
        }
        GameManager.getInstance().slotManager.refreshUIMonitoring();
    }
}
