/*
 * Plays a SoundName's clip through the AudioSource on the same object. Awake publishes the
 * component as the static Instance, so it has to be added before anything calls PlaySound through
 * it.
 */
using UnityEngine;

public class AudioManger : MonoBehaviour
{
    public enum SoundName
    {
        GetArm
    }

    public static AudioManger Instance;

    /// <summary>
    /// One clip per SoundName, in its order.
    /// </summary>
    public AudioClip[] clips;

    void Awake()
    {
        Instance = this;
    }

    public void PlaySound(SoundName name, float delay)
    {
        AudioSource source = GetComponent<AudioSource>();
        source.clip = clips[(int)name];
        source.PlayDelayed(delay);
    }
}
