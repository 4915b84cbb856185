/*
 * The quit button stops music player 0 and loads the BeforeGame scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PairsUIManager : MonoBehaviour
{
    public void QuitButtonOnClick()
    {
        MusicMixer.getMusicPlayer(0).stop(0.25f);
        SceneManager.LoadScene("BeforeGame");
    }
}
