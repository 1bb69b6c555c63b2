using UnityEngine;

/// <summary>
/// The game's shared resources, and the audio source that plays its sounds.
/// </summary>
public class RM : MonoBehaviour
{
    public static RM code;
    public AudioClip sndResurrectMinion;

    void Awake()
    {
        code = this;
    }

    public void PlayOneShot(AudioClip clip)
    {
        GetComponent<AudioSource>().PlayOneShot(clip);
    }
}
