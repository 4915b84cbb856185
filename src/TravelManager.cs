using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Sits on the GameManager object. Starts a trip: the slimes stay home while the player is away
/// in the Travelling scene, which ends the trip and gives its rewards.
/// </summary>
public class TravelManager : MonoBehaviour
{
    /// <summary>
    /// A trip while already travelling is refused. Otherwise the trip starts now, is saved, and
    /// the Travelling scene loads.
    /// </summary>
    public void startTravel(TravelData.DURATION duration)
    {
        if (PlayerProgress.currentPlayerProgress.isTravelling())
        {
            return;
        }

        PlayerProgress.currentPlayerProgress.doTravel(duration);
        SaveLoad.Save();

        MusicMixer.getMusicPlayer(0).stop(0.25f);
        SceneManager.LoadScene("Travelling");
    }
}
