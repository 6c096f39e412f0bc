/*
 * One script serves a settings popup and several of its buttons. Language is cycled through
 * GameConstants.lang with wraparound and written to Localization.language at once, but it is only
 * saved through GameConstants.saveMyLanguage when the close button destroys the popup. Start reads
 * the saved language, sound state and volume from ControllerScript and mirrors them into the sound
 * button sprite and the volume slider, and Update pushes slider changes back each frame. OnClick
 * branches on the GameObject's name, so the same component on different buttons acts differently.
 * Purchase callbacks turn ads off in both AdConstants and GameConstants.
 */
using UnityEngine;

public class SettingsMenuListener : MonoBehaviour
{
    public UILabel languageLabel;
    public GameObject settingBody;
    public GameObject soundButton;
    public UISlider volumeSlider;

    GameObject musicTitle;
    /// <summary>
    /// Index into GameConstants.lang; it is loaded in Start and stays within 0..Length-1 because
    /// both step methods wrap.
    /// </summary>
    int languageIndex;

    GameObject soundBGMController;

    /// <summary>
    /// Steps forward and wraps at the last entry: with three languages, index 2 becomes 0.
    /// </summary>
    public void langUp()
    {
        if (languageIndex >= GameConstants.lang.Length - 1)
        {
            languageIndex = 0;
            Localization.language = GameConstants.lang[languageIndex];
        }
        else
        {
            languageIndex++;
            Localization.language = GameConstants.lang[languageIndex];
            
        }
    }
    /// <summary>
    /// Steps back and wraps at the first entry: with three languages, index 0 becomes 2.
    /// </summary>
    public void langDown()
    {
        if (languageIndex <= 0)
        {
            languageIndex = GameConstants.lang.Length - 1;
            Localization.language = GameConstants.lang[languageIndex];
        }
        else
        {
            languageIndex--;
            Localization.language = GameConstants.lang[languageIndex];
           
        }
    }

    void Awake()
    {
        // Cached here so Start can set its AudioSource volume; Start dereferences it, so a scene
        // without a BGMController-tagged object fails there.
        soundBGMController = GameObject.FindGameObjectWithTag("BGMController");
        // The pop-in scale runs with ignoretimescale set, so it still animates when Time.timeScale
        // is 0.
        iTween.ScaleFrom(gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 0.6f, "ignoretimescale", true, "EaseType", "easeOutBounce"));
    }

    // Use this for initialization
    void Start()
    {

        languageIndex = GameConstants.loadMyLanguage();

        // normalSprite is set as well as spriteName, so UIButton does not bring back the old
        // sprite when it returns to its normal state.
        if (ControllerScript.isSoundOn())
        {
            soundButton.GetComponent<UISprite>().spriteName = "Btn_ON";
            soundButton.GetComponent<UIButton>().normalSprite = "Btn_ON";
        }
        else
        {
            soundButton.GetComponent<UISprite>().spriteName = "Btn_OFF";
            soundButton.GetComponent<UIButton>().normalSprite = "Btn_OFF";
        }

        volumeSlider.value = ControllerScript.getVolume();
        soundBGMController.GetComponent<AudioSource>().volume = volumeSlider.value;
        musicTitle = GameObject.FindGameObjectWithTag("music");

        // Only the instance on the RemoveAds button is affected; it removes itself once ads are
        // off.
        if (gameObject.name.Equals("RemoveAds") && !GameConstants.shouldDisplayAds())
        {
            Destroy(gameObject);
        }
    }

    public void gameSoundOnOff()
    {
        // The sprite name is the toggle state: the current sprite decides the direction, not
        // ControllerScript.
        if (soundButton.GetComponent<UISprite>().spriteName == "Btn_ON")
        {
            soundButton.GetComponent<UISprite>().spriteName = "Btn_OFF";
            soundButton.GetComponent<UIButton>().normalSprite = "Btn_OFF";
            ControllerScript.toggleSoundOnOff(false);
        }
        else
        {
            soundButton.GetComponent<UISprite>().spriteName = "Btn_ON";
            soundButton.GetComponent<UIButton>().normalSprite = "Btn_ON";
            ControllerScript.toggleSoundOnOff(true);
        }
    }
    void Update()
    {
        // Compared every frame, but written only when the slider has moved; the BGMController is
        // looked up again here rather than using the cached field.
        if (volumeSlider.value != ControllerScript.getVolume())
        {
            ControllerScript.setVolume(volumeSlider.value);
            GameObject.FindGameObjectWithTag("BGMController").GetComponent<AudioSource>().volume = volumeSlider.value;
        }
    }
    public void closeButtonClicked()
    {
        // Language is persisted only here, on close; langUp and langDown change it for the running
        // session only.
        GameConstants.saveMyLanguage(languageIndex);
        // Destroys the whole popup hierarchy through its root, not just this button.
        Destroy(transform.root.gameObject);
    }

    /// <summary>
    /// Branches on this object's name; a name with no branch, or with an empty branch, does nothing
    /// when clicked.
    /// </summary>
    void OnClick()
    {
        if (gameObject.name.Equals("FacebookButton"))
        {
            Application.OpenURL(GameConstants.shareFacebook);
        }
        else if (gameObject.name.Equals("RateUsButton"))
        {
            Application.OpenURL(GameConstants.ratepopubUrl);
        }
        else if (gameObject.name.Equals("MusicButton"))
        {
            // As in gameSoundOnOff, the sprite name holds the state; the FacebookShareButton
            // branch below follows the same pattern but passes 0 or 1.
            if (gameObject.GetComponent<UISprite>().spriteName == "Btn_ON")
            {
                gameObject.GetComponent<UISprite>().spriteName = "Btn_OFF";
                ControllerScript.toggleSoundOnOff(false);
            }
            else
            {
                gameObject.GetComponent<UISprite>().spriteName = "Btn_ON";
                ControllerScript.toggleSoundOnOff(true);
            }
        }

        else if (gameObject.name.Equals("FacebookShareButton"))
        {
            if (gameObject.GetComponent<UISprite>().spriteName == "Btn_ON")
            {
                gameObject.GetComponent<UISprite>().spriteName = "Btn_OFF";
                ControllerScript.toggleFacebookSharingOnOff(0);
            }
            else
            {
                gameObject.GetComponent<UISprite>().spriteName = "Btn_ON";
                ControllerScript.toggleFacebookSharingOnOff(1);
            }
        }
        else if (gameObject.name.Equals("RemoveAds"))
        {

        }
        else if (gameObject.name.Equals("RestorePurchases"))
        {

        }
        else if (gameObject.name.Equals("LeaderboardButton"))
        {
	 

	}
        else if (gameObject.name.Equals("MoreGamesButton"))
        {

        }
    }

    public void showTutorialButton()
    {
        // Subscribes to the static event before the dialog is created; the handler unsubscribes
        // itself after the first confirm.
        AlertDialogManager.AlertDialogConfirmButtonClicked += AlertDialogConfirmButtonClicked;
        AlertDialogManager.descriptionText = "need more training?";
        AlertDialogManager.enableCloseButton = true;
        AlertDialogManager.shouldShowCoinWidget = false;
        Instantiate(PrefabsContainer.instance.AlertDialogue);
    }

    public void moreGamesButtonClicked()
    {
        GameObject uiRoot = GameObject.FindGameObjectWithTag("UI");
        if (uiRoot != null)
        {
            AdConstants.currentState = AdConstants.States.OnMoreGames;
            uiRoot.GetComponent<AdController>().ChangeState();
        }
    }

    void AlertDialogConfirmButtonClicked()
    {
        ControllerScript.displayTutorial();
        AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
    }

    public void removeAdvertisements()
    {
        // The lambda wraps the success handler with the remove-ads key, so IAP_NoAds decides when,
        // and whether, it runs.
        IAPGameConstants.IAP_NoAds(() => InappPurchaseSuccessfull(GameConstants.INAPPKEY_REMOVEADS));
    }
    public void restorePurchases()
    {
        IAPGameConstants.IAP_RestorePurchases();
    }

    public void InappPurchaseSuccessfull(string itemKey)
    {
        if (itemKey.Equals(GameConstants.INAPPKEY_REMOVEADS))
        {
            AdConstants.disableAds();
            GameConstants.disableAds();
        }
    }

    /// <summary>
    /// Matches by substring, so the remove-ads key anywhere inside itemsID counts as restored.
    /// </summary>
    void restoreSuccessfull(string itemsID)
    {
        if (itemsID.Contains(GameConstants.INAPPKEY_REMOVEADS))
        {
            AdConstants.disableAds();
            GameConstants.disableAds();
        }
    }

    void OnDestroy()
    {
    }
}
