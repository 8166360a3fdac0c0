/*
 * Plays one of three clips through the object's AudioSource. Awake looks that source up and puts
 * this component in the static Instance, so the AudioSource must be added first, or every play
 * call throws.
 */
using UnityEngine;

public class AudioController : MonoBehaviour
{
    public static AudioController Instance;

    public AudioClip buttonClick;
    public AudioClip coinCollected;
    public AudioClip bulletCollected;

    private AudioSource audioSource;

    void Awake()
    {
        Instance = this;
        audioSource = GetComponent<AudioSource>();
    }

    public void ButtonClick()
    {
        audioSource.PlayOneShot(buttonClick);
    }

    public void CoinCollected()
    {
        audioSource.PlayOneShot(coinCollected);
    }

    public void BulletCollected()
    {
        audioSource.PlayOneShot(bulletCollected);
    }
}
