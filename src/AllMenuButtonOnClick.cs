/*
 * Main-menu button handlers: the shop button stops music player 0 and loads the Shop scene, while
 * the panel buttons delegate to the UIMenuScript assigned in the Inspector.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;


public class AllMenuButtonOnClick : MonoBehaviour
{
    /// <summary>
    /// Must be set before any panel button is pressed, because each panel handler calls it without
    /// a null check.
    /// </summary>
    public UIMenuScript uiMenuScript;
    public void menuShopOnClick()
    {
        MusicMixer.getMusicPlayer(0).stop(0.25f);
        SceneManager.LoadScene("Shop");
    }

    public void menuSettingsOnClick()
    {
        uiMenuScript.displayPanelSettings();
    }

    public void menuSlimeInfoOnClick()
    {
        uiMenuScript.displayPanelSlimeInfo();
    }

    public void menuEncyclopediaOnClick()
    {

    }

    public void menuArcadeOnClick()
    {
        uiMenuScript.displayPanelArcade();
    }

    public void menuRelocationOnClick()
    {
        uiMenuScript.displayPanelRelocation();
    }

    public void menuTravelOnClick()
    {
        uiMenuScript.displayPanelTravel();
    }
}
