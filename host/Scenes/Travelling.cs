// The Travelling scene: the trip's countdown and the button that brings the slimes home.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Builds the scene on one canvas. The TravelSceneManager goes on the canvas first, because its
    /// fields hold the background, texts and back button made next, and its BackTravelOnClick must
    /// exist before it can be passed to Btn.
    /// </summary>
    public static void Travelling()
    {
        MainCamera();
        GameObject canvas = Canvas();
        TravelSceneManager travel = canvas.AddComponent<TravelSceneManager>();
        travel.backgroundImage = Img("Background", canvas);
        travel.travelText = Label("TravelText", canvas);
        travel.remainingText = Label("RemainingText", canvas);
        travel.remainingCountdown = Label("RemainingCountdown", canvas);
        travel.notesText = Label("NotesText", canvas);
        travel.button = Btn("BackButton", canvas, travel.BackTravelOnClick);
        Label("Text", travel.button.gameObject, "Back");
    }
}
