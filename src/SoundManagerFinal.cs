/*
 * Plays music and sound effects through two AudioSources, reached from anywhere through the static
 * Instance that Awake sets, so callers need this object awake first. Mute flags gate playback.
 */
using UnityEngine;

public class SoundManagerFinal : MonoBehaviour
{
    public static SoundManagerFinal Instance;
    public AudioSource SFX;
    [HideInInspector]
    public AudioSource Music;
    public AudioClip[] _SfxSounds;
    private void Awake()
    {
        Instance = this;
    }
    
    public void PlayMusic()
    {
       // Music stays silent while muted; OnMusicActive only clears the flag, so PlayMusic must be
       // called again.
       if(Music.mute== true)
                { 
                    return;
                }
                Music.Play();
        }
    public void OnMusicMute()
    {
      
                Music.Stop();
                Music.mute = true;
            }
     public void OnMusicActive()
    {
                Music.mute = false;
    }

    public void PlaySFX(eSFXType pClipType)
    {
        // Clip indices are fixed, so _SfxSounds needs at least six entries; other types play
        // nothing.
        switch(pClipType)
        {
          
            case eSFXType.Button_Click: SFX.PlayOneShot(_SfxSounds[4],1f); break;
            case eSFXType.Player_Jump: SFX.PlayOneShot(_SfxSounds[5], 1f); break;
            case eSFXType.Three: SFX.PlayOneShot(_SfxSounds[0], 1f); break;
            case eSFXType.Two: SFX.PlayOneShot(_SfxSounds[1], 1f); break;
            case eSFXType.One: SFX.PlayOneShot(_SfxSounds[2], 1f); break;
            case eSFXType.Go: SFX.PlayOneShot(_SfxSounds[3], 1f); break;

        }
    }
    public void OnSFXMute()
    {
        SFX.mute = true;
    }
    public void OnSFXActive()
    {
                SFX.mute = false;
    }
}
