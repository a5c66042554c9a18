/*
 * Plays all music and effects through the one AudioSource on this GameObject. Music-style calls
 * swap the source's clip and restart it, while effects use PlayOneShot, which plays over whatever
 * clip is running. Global.isPlayBGM gates stage music, so playBGM starts music only once until
 * StopBGM clears the flag. Sounds that belong to a character pick their clip from Global.charNo.
 */
using UnityEngine;

public class SoundController : MonoBehaviour
{
    public AudioClip soundStage1;
    public AudioClip soundStage2;
    public AudioClip soundStage3;
    public AudioClip soundStage4;
    public AudioClip soundStage5;
    public AudioClip soundAtk1;
    public AudioClip soundAtk2;
    public AudioClip soundDamage1x;
    public AudioClip soundAtk1x;
    public AudioClip soundAtk2x;
    public AudioClip soundDamage1;
    public AudioClip soundHit1;
    public AudioClip soundKnife1;
    public AudioClip soundClear1;
    public AudioClip soundTubo;
    public AudioClip soundDragon1;
    public AudioClip soundDead;
    public AudioClip soundDead2;
    public AudioClip soundBeep;
    public AudioClip soundPerfect;
    public AudioClip soundWahaha;
    public AudioClip soundSelect;
    public AudioClip soundSet;

    /// <summary>
    /// The flag is set before stg is checked, so a value outside 1 to 5 starts nothing yet still
    /// blocks later calls. For example, playBGM(6) followed by playBGM(2) stays silent until
    /// StopBGM runs. Loop is not set here either, so the music keeps whatever loop value an earlier
    /// call left: false after playStageClear or playStageWahaha, true after playBeep or playSelect.
    /// </summary>
    public void playBGM(int stg) {
        if (!Global.isPlayBGM)
        {
            Global.isPlayBGM = true;
            if (stg == 1) {
                GetComponent<AudioSource>().clip = soundStage1;
                GetComponent<AudioSource>().Play();
            }
            else if (stg == 2) {
                GetComponent<AudioSource>().clip = soundStage2;
                GetComponent<AudioSource>().Play();
            }
            else if (stg == 3) {
                GetComponent<AudioSource>().clip = soundStage3;
                GetComponent<AudioSource>().Play();
            }
            else if (stg == 4) {
                GetComponent<AudioSource>().clip = soundStage4;
                GetComponent<AudioSource>().Play();
            }
            else if (stg == 5) {
                GetComponent<AudioSource>().clip = soundStage5;
                GetComponent<AudioSource>().Play();
            }
        }
    }

    /// <summary>
    /// Replaces any stage music on the source but leaves Global.isPlayBGM unchanged, so playBGM
    /// stays blocked until StopBGM is called.
    /// </summary>
    public void playStageClear() {
        GetComponent<AudioSource>().clip = soundClear1;
        GetComponent<AudioSource>().loop = false;
        GetComponent<AudioSource>().Play();
    }

    public void playStageWahaha()
    {
        GetComponent<AudioSource>().clip = soundWahaha;
        GetComponent<AudioSource>().loop = false;
        GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Starts only when the source is idle, so it never cuts off a clip that is already playing.
    /// Because it loops, it keeps going until something calls Stop.
    /// </summary>
    public void playBeep()
    {
        if (!GetComponent<AudioSource>().isPlaying)
        {
            GetComponent<AudioSource>().clip = soundBeep;
            GetComponent<AudioSource>().loop = true;
            GetComponent<AudioSource>().Play();
        }
    }

    /// <summary>
    /// Does nothing while the flag is false. stopClear1 below stops the source every time and
    /// leaves the flag alone.
    /// </summary>
    public void StopBGM() {
        if (Global.isPlayBGM) {
            Global.isPlayBGM = false;
            GetComponent<AudioSource>().Stop();
        }
    }

    /// <summary>
    /// charNo 0 and 1 each get their own clip, and other values play nothing. playKick and
    /// playDamage1 follow the same pattern.
    /// </summary>
    public void playPunch() {
        if (Global.charNo == 0) {
            GetComponent<AudioSource>().PlayOneShot(soundAtk1);
        }
        else if(Global.charNo ==1)
        {
            GetComponent<AudioSource>().PlayOneShot(soundAtk1x);
        }
    }

    public void playKick() {
        if (Global.charNo == 0) {
            GetComponent<AudioSource>().PlayOneShot(soundAtk2);
        }
        else if(Global.charNo == 1)
        {
            GetComponent<AudioSource>().PlayOneShot(soundAtk2x);
        }
    }

    public void playHit() {
        GetComponent<AudioSource>().PlayOneShot(soundHit1);
    }

    public void playDamage1() {
        if (Global.charNo == 0) {
            GetComponent<AudioSource>().PlayOneShot(soundDamage1);
        }else if(Global.charNo == 1){
            GetComponent<AudioSource>().PlayOneShot(soundDamage1x);
        }
    }

    public void playKnife1() {
        GetComponent<AudioSource>().PlayOneShot(soundKnife1);
    }

    public void playTubo() {
        GetComponent<AudioSource>().PlayOneShot(soundTubo);
    }

    public void playDragon1(){
        GetComponent<AudioSource>().PlayOneShot(soundDragon1);
    }

    /// <summary>
    /// For charNo 1, this plays the damage clip, not a separate death clip.
    /// </summary>
    public void playDead(){
        if (Global.charNo == 0)
        {
            GetComponent<AudioSource>().PlayOneShot(soundDead);
        }
        else if(Global.charNo == 1){
            GetComponent<AudioSource>().PlayOneShot(soundDamage1x);
        }
    }

    public void playDead2()
    {
        GetComponent<AudioSource>().PlayOneShot(soundDead2);
    }

    public void playPerfect()
    {
        GetComponent<AudioSource>().PlayOneShot(soundPerfect);
    }

    public void stopClear1() {
        GetComponent<AudioSource>().Stop();
    }

    /// <summary>
    /// Loops until Stop is called. It does not touch Global.isPlayBGM.
    /// </summary>
    public void playSelect()
    {
        GetComponent<AudioSource>().clip = soundSelect;
        GetComponent<AudioSource>().loop = true;
        GetComponent<AudioSource>().Play();
    }

    public bool isPlayAudio() {
        return GetComponent<AudioSource>().isPlaying;
    }

    public void playSet()
    {
        GetComponent<AudioSource>().PlayOneShot(soundSet);
    }
}
