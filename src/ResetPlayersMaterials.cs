/*
 * Reloads all gym values once when the object starts.
 */
using UnityEngine;

public class ResetPlayersMaterials : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        GameConstants.LoadAllGymValues();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
