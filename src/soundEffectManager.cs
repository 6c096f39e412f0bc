/*
 * Plays the game's sound effects from a scene singleton: the first instance to wake is kept in
 * mInstance and any later one destroys its GameObject. One-shot clips play through the AudioSource
 * on this same GameObject, while the crowd, cheering and heartbeat sounds use their own assigned
 * sources. Every play method first checks ControllerScript.isSoundOn, so switching sound off
 * blocks new sounds; stopCrowdSoundBG is the only stop that runs regardless.
 */
using System;
using UnityEngine;

public class SoundEffectManager : MonoBehaviour
{
    /// <summary>
    /// The instance property returns null until an Awake has run.
    /// </summary>
    static SoundEffectManager mInstance = null;

    public static SoundEffectManager instance
    {
        get
        {
            return mInstance;
        }
    }


    public AudioSource crowdSoundBG;
    public AudioSource crowdCheeringVictory;
    public AudioSource heartBeatSound;
    public AudioClip bellSoundClip;
    public AudioClip attackSound;
    public AudioClip weaponAttackSound;
    public AudioClip pinSound;
    public AudioClip[] deathSoundClip;


    public void Awake()
    {
        if (mInstance == null)
        {
            mInstance = this;
        }
        else
        {
            Debug.Log("DESTROY");
            Destroy(gameObject);
        }

    }


    // Use this for initialization
    void Start()
    {
        // On start, background music is stopped and crowd ambience plays in its place.
        BackgroundMusicController.instance.stop();
        playCrowdSoundBG();
    }

    // Update is called once per frame
    void Update()
    {

    }



    public void playCrowdSoundBG()
    {
        if (ControllerScript.isSoundOn())
        {
            crowdSoundBG.Play();
        }
    }
    public void stopCrowdSoundBG()
    {
        crowdSoundBG.Stop();
    }
    public void playBellSoundClip()
    {
        if (ControllerScript.isSoundOn())
        {
            GetComponent<AudioSource>().PlayOneShot(bellSoundClip);
        }
    }
    public void playPinSoundClip()
    {
        if (ControllerScript.isSoundOn())
        {
            GetComponent<AudioSource>().PlayOneShot(pinSound);
        }
    }
    public void attackSoundClip()
    {
        if (ControllerScript.isSoundOn())
        {
            GetComponent<AudioSource>().PlayOneShot(attackSound);
        }
    }
    public void WeaponAttackSoundClip()
    {
        if (ControllerScript.isSoundOn())
        {
            GetComponent<AudioSource>().PlayOneShot(weaponAttackSound);
        }
    }
    public void playCrowdCheeringVictory()
    {
        if (ControllerScript.isSoundOn())
        {
            crowdCheeringVictory.Play();
        }
    }
    public void playHeartBeatSound()
    {
        if (ControllerScript.isSoundOn())
        {
            heartBeatSound.Play();
        }
    }
    /// <summary>
    /// This stop is also gated on sound being on, so with sound off a heartbeat that is already
    /// playing keeps going.
    /// </summary>
    public void stopHeartBeatSound()
    {
        if (ControllerScript.isSoundOn())
        {
            heartBeatSound.Stop();
        }
    }

    public void playPlayerDeathSound()
    {
        if (ControllerScript.isSoundOn())
        {
            // The integer Range excludes its upper bound, so with 3 clips cnt is 0, 1 or 2.
            int cnt = UnityEngine.Random.Range(0, deathSoundClip.Length);
            GetComponent<AudioSource>().PlayOneShot(deathSoundClip[cnt]);
        }
    }
    public void playCrowdCheeringSound()
    {
        if (ControllerScript.isSoundOn())
        {
            crowdCheeringVictory.Play();
        }
    }

}
