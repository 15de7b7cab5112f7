/*
 * Plays the star clip on its object's AudioSource; Awake stores the latest instance.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager instance;
    public AudioClip starClip;
    void Awake()
    {
        instance = this;
    }
    public void PlayStar()
    {
        GetComponent<AudioSource>().PlayOneShot(starClip);
    }
}
