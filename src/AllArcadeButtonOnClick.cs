/*
 * Arcade panel button handlers: each stops music player 0, passing 0.25, and then loads its
 * minigame scene by name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;


public class AllArcadeButtonOnClick : MonoBehaviour
{
    public void JanKenOnClick()
    {
        MusicMixer.getMusicPlayer(0).stop(0.25f);
        SceneManager.LoadScene("JanKenGame");
    }

    public void PairsOnClick()
    {
        MusicMixer.getMusicPlayer(0).stop(0.25f);
        SceneManager.LoadScene("PairsGame");
    }
}
