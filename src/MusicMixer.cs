/*
 * Keeps one persistent MusicPlayer per mixer slot, created the first time a slot is requested and
 * reused afterwards. Slots 0 and 1 are music; slots from SFX upward are set not to loop, and
 * playSfx plays one-shots on the SFX slot.
 */
using UnityEngine;

public class MusicMixer : MonoBehaviour {

    public enum MIXER_TYPE
    {
        MUSIC_1,
        MUSIC_2,
        SFX,
        SFX_1,
        SFX_2,
        SFX_3,
        SFX_4,
        SFX_5,
        SFX_6,
        SFX_7,
        SFX_8,
        SFX_9,
        SFX_10,
        SFX_BUTTON
    }

    /// <summary>
    /// SFX through SFX_10, indices 2 to 12, form the pool searched for an idle player; SFX_BUTTON,
    /// index 13, is the highest slot and sizes the array.
    /// </summary>
    static int SFX_START_I = (int)MIXER_TYPE.SFX;
    static int SFX_END_I = (int)MIXER_TYPE.SFX_10;
    static int MAX_MIXER_I = (int)MIXER_TYPE.SFX_BUTTON;

    //store data for sfx play one shot
    static GameObject[] go = new GameObject[MAX_MIXER_I+1];

    public static MusicPlayer getMusicPlayer(int mix = 0)
    {
        // Out-of-range indices are clamped, so 20 becomes 13 and -3 becomes 0.
        if (mix >= MAX_MIXER_I)
        {
            mix = MAX_MIXER_I;
        }
        else if (mix <= 0)
        {
            mix = 0;
        }

		GameObject go = MusicMixer.go[mix];
        if(go == null)
        {
            go = MusicPlayer.getNewMusicPlayer();
            // Kept across scene loads so the cached slot stays valid.
            DontDestroyOnLoad(go);

            MusicMixer.go[mix] = go;
        }

        MusicPlayer musicPlayer = go.GetComponent<MusicPlayer>();
        if(musicPlayer == null)
        {
            musicPlayer = go.AddComponent<MusicPlayer>();
        }

        if(mix >= SFX_START_I)
        {
            musicPlayer.setLoop(false);
            musicPlayer.setName("SFX");
        }

        return musicPlayer;
    }

    public static void playSfx(string name, float vol = 1)
    {
        getMusicPlayer((int)MIXER_TYPE.SFX).playOneShot(name, vol);
    }

	public static void playSfx(AudioClip clip, float vol = 1)
	{
		getMusicPlayer((int)MIXER_TYPE.SFX).playOneShot(clip, vol);
	}

    static MusicPlayer getMusicPlayerSfxNotPlaying()
    {
        // Returns the first idle SFX slot in index order.
        for(int i = SFX_START_I; i <= SFX_END_I; i++)
        {
            MusicPlayer mp = getMusicPlayer(i);
            if (!mp.isPlaying())
            {
                return mp;
            }
        }
        //If all playing, default mix return as mix 2
        return getMusicPlayer(SFX_START_I);
    }
}
