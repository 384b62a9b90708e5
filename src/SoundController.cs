using UnityEngine;

/// <summary>
/// Music on one source, one-shot effects on the other.
/// </summary>
public class SoundController : MonoBehaviour
{
    public AudioSource music;
    public AudioSource effects;
    public AudioClip inGameClip;
    public AudioClip surfaceClip;
    public AudioClip powerUpClip;
    public AudioClip enemyDeathClip;
    public AudioClip eatFishClip;
    public AudioClip fishDeathClip;
    public AudioClip jumpClip;

    public void StopMusicPlay()
    {
        music.Stop();
    }

    public void InGamePlay()
    {
        music.clip = inGameClip;
        music.Play();
    }

    public void SurfaceWAterSound()
    {
        music.clip = surfaceClip;
        music.Play();
    }

    public void PowerUpSound()
    {
        effects.PlayOneShot(powerUpClip);
    }

    public void EnemyDeathSound()
    {
        effects.PlayOneShot(enemyDeathClip);
    }

    public void EatFishSound()
    {
        effects.PlayOneShot(eatFishClip);
    }

    public void FishDeathSound()
    {
        effects.PlayOneShot(fishDeathClip);
    }

    public void JumpSound()
    {
        effects.PlayOneShot(jumpClip);
    }
}
