/*
 * Whenever it is enabled, hides its own object unless the device reaches the internet over mobile
 * data or a local network.
 */
using UnityEngine;

public class CheckIfInternet : MonoBehaviour
{

    void OnEnable()
    {
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
