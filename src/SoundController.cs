/*
 * Awake makes this the shared instance; PlayInGameMusic plays InGameMusic once through this
 * object's AudioSource.
 */
using UnityEngine;

public class SoundController : MonoBehaviour
{
    public static SoundController instance;

    public AudioClip InGameMusic;

    void Awake()
    {
        instance = this;
    }

    public void PlayInGameMusic()
    {
        GetComponent<AudioSource>().PlayOneShot(InGameMusic);
    }
}
