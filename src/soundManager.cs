/*
 * Plays the game's four sound effects as one-shots on the AudioSource that RequireComponent
 * guarantees; Awake fetches that source and mutes it when the saved SFXOn setting is 0, the
 * default 1 leaving sound on.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class soundManager : MonoBehaviour
{
    [SerializeField] private AudioClip jump, coin, punch, attack;
    private AudioSource source;

    private void Awake()
    {
        source = GetComponent<AudioSource>();
        //SFXOn is saved as 0 when the player turns the sound effects off
        source.mute = PlayerPrefs.GetInt("SFXOn", 1) == 0;
    }

    public void PlayJump()
    {
        source.PlayOneShot(jump);
    }

    public void PlayCoin()
    {
        source.PlayOneShot(coin);
    }

    public void PlayPunch()
    {
        source.PlayOneShot(punch);
    }

    public void PlayAttack()
    {
        source.PlayOneShot(attack);
    }
}
