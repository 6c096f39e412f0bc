/*
 * Keeps one music player alive across scene loads. The first instance becomes the static instance,
 * survives loads and creates the loading menu, and any later copy destroys itself. Music and click
 * sounds play only while sound is enabled.
 */
using UnityEngine;

public class BackgroundMusicController : MonoBehaviour
{
    public AudioClip buttonClickSound;
	private static BackgroundMusicController mInstance = null;
	
	public static BackgroundMusicController instance
	{
		get{	return mInstance;	}
	}
	
	public void Awake()
	{
		// Only the first instance reaches this branch, so the loading menu is created once.
		if(mInstance == null)
		{
			mInstance = this;
			DontDestroyOnLoad(this.gameObject);

			Instantiate(Resources.Load("SubMenus/LoadingMenu"));
		}
		else
			Destroy(this.gameObject);
	}

	void Start () {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
		play ();
	}

    public void playButtonClickSound()
    {
              if(ControllerScript.isSoundOn())
                 GetComponent<AudioSource> ().PlayOneShot (buttonClickSound);
    }

	void Update () {
	
	}

	public void play(){
		if (ControllerScript.isSoundOn()) {
			if(!GetComponent<AudioSource> ().isPlaying){
				GetComponent<AudioSource> ().Play ();
			}
		}
	}

	public void stop(){
		GetComponent<AudioSource> ().Stop ();
	}

}
