/*
 * Makes the ad controller's banner placeholder match the position set in its AdMob settings. At
 * start it finds the AdController on the object tagged UI and reads admobAds.adposition. It then
 * hands the matching one of the six placeholder objects below to bannerType. Any position outside
 * these six leaves bannerType as it was.
 */
using UnityEngine;

public class BannerAdsManager : MonoBehaviour
{

    /// <summary>
    /// Placeholder used when the AdMob position is Top; each field below pairs with the AdPosition
    /// of the same name.
    /// </summary>
    public GameObject top;



    public GameObject bottom;


    public GameObject topLeft;


    public GameObject topRight;


    public GameObject bottomLeft;


    public GameObject bottomRight;

    void Start()
    {
        //the banners must be similar to admob positions
        AdController currentadcontroller = GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>();

        // Needs an object tagged UI that carries an AdController; if there is none, the lookup
        // throws before anything is assigned.
        if (currentadcontroller.admobAds.adposition == GoogleMobileAds.Api.AdPosition.Top)
        {
            currentadcontroller.bannerType = this.top;
        }
        else if (currentadcontroller.admobAds.adposition == GoogleMobileAds.Api.AdPosition.Bottom)
        {
            currentadcontroller.bannerType = this.bottom;
        }
        else if (currentadcontroller.admobAds.adposition == GoogleMobileAds.Api.AdPosition.BottomLeft)
        {
            currentadcontroller.bannerType = this.bottomLeft;
        }
        else if (currentadcontroller.admobAds.adposition == GoogleMobileAds.Api.AdPosition.BottomRight)
        {
            currentadcontroller.bannerType = this.bottomRight;
        }
        else if (currentadcontroller.admobAds.adposition == GoogleMobileAds.Api.AdPosition.TopRight)
        {
            currentadcontroller.bannerType = this.topRight;
        }
        else if (currentadcontroller.admobAds.adposition == GoogleMobileAds.Api.AdPosition.TopLeft)
        {
            currentadcontroller.bannerType = this.topLeft;
        }

    }
}
