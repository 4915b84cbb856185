using UnityEngine;
public class SplashGameManager : MonoBehaviour
{
    /// <summary>
    /// The save is loaded in Awake, so firstPlay is known before Start. Returning players skip this
    /// title screen and go to "BeforeGame".
    /// </summary>
    void Awake()
    {
        SaveLoad.Load();

        if (!PlayerProgress.currentPlayerProgress.firstPlay)
        {
            MusicMixer.getMusicPlayer(0).stop(0.25f);
            UnityEngine.SceneManagement.SceneManager.LoadScene("BeforeGame");
        }
    }

    void Start()
    {
        SystemManager.getInstance();

        // A returning player is already on the way to "BeforeGame", with the music stopped.
        if (PlayerProgress.currentPlayerProgress.firstPlay)
            MusicMixer.getMusicPlayer(0).play("Music/SplashScreen", 0.25f, 0.25f);
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Stops the splash music before loading the story scene.
    /// </summary>
    public void touchToStart()
    {
        MusicMixer.getMusicPlayer(0).stop(0.25f);
        UnityEngine.SceneManagement.SceneManager.LoadScene("Story");
    }
}
