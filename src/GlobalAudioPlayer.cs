using UnityEngine;

/// <summary>
/// Holds the game's named sounds. PlaySFX plays one at the main camera, at its own volume times
/// the SFX volume of the settings. Entry 6 is the music, whose volume GameStart scales.
/// </summary>
public class GlobalAudioPlayer : MonoBehaviour
{
    public static GlobalAudioPlayer audioPlayer;

    public AudioItem[] AudioList;

    void Awake()
    {
        audioPlayer = this;
    }

    public static void PlaySFX(string name)
    {
        GameSettings settings = Resources.Load("GameSettings", typeof(GameSettings)) as GameSettings;
        foreach (AudioItem item in audioPlayer.AudioList)
        {
            if (item.name == name)
            {
                AudioSource.PlayClipAtPoint(item.clip, Camera.main.transform.position, item.volume * settings.SFXVolume);
                return;
            }
        }
    }
}

[System.Serializable]
public class AudioItem
{
    public string name;
    public AudioClip clip;
    public float volume = 1f;
}
