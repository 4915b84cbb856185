/*
 * Routes startup to the next scene: it makes sure the system singleton exists and loads saved
 * progress. It then stops the first music player and opens the travelling scene or the game scene.
 */
using UnityEngine;

public class BeforeGameManager : MonoBehaviour
{
    void Awake()
    {
        SystemManager.getInstance();

        // Loading must come before the travelling check, because that check reads the loaded
        // progress.
        SaveLoad.Load();

        if (PlayerProgress.currentPlayerProgress.isTravelling())
        {
            MusicMixer.getMusicPlayer(0).stop(0.25f);
            UnityEngine.SceneManagement.SceneManager.LoadScene("Travelling");
        }
        else
        {
            MusicMixer.getMusicPlayer(0).stop(0.25f);
            UnityEngine.SceneManagement.SceneManager.LoadScene("Game");
        }

    }

    private void toGame()
    {
        MusicMixer.getMusicPlayer(0).stop(0.25f);
        UnityEngine.SceneManagement.SceneManager.LoadScene("Game");
    }
}
