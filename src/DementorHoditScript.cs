/*
 * Plays this enemy's AudioSource at the SoundManager volume in myStart and setStay unless sound is
 * muted, and stops it in setStop. setGo and setRun leave the sound as it is.
 */
using UnityEngine;

public class DementorHoditScript : EnemiHoditBasicScript {


    #region vars
    AudioSource audioSource;
    #endregion

    #region override void

    public override void myStart()
    {
        // The later overrides use this cached source, so myStart must run before them.
        audioSource = GetComponent<AudioSource>();



        audioSource.volume = SoundManager.GetSoundVolume();
        if (SoundManager.GetSoundMuted() == true)
        {
            audioSource.Stop();
        }
        else
        {
            audioSource.Play();
        }

    }

    public override void setStay()//если замер на месте ходьба 
    {
        if (SoundManager.GetSoundMuted() != true)
        {
            audioSource.Play();
        }
    }

    public override void setGo()
    {
    }

    public override void setRun()
    {
    }


    public override void setStop()//если остановка то остановка звука 
    {
        audioSource.Stop();
    }

    #endregion

}
