/*
 * Counts a UILabel up from 0 to endingValue, one step per frame. When the count is reached, it
 * optionally plays a one-second iTween bounce that scales in from double size.
 */
using UnityEngine;

public class NGUICountingLabelScript : MonoBehaviour
{
    public bool endingAnimation = false;
    [HideInInspector]
    public int endingValue = 0;

    public static int thresholdValue = 0;

    int index = 0;

    // Use this for initialization
    void Start()
    {
        this.gameObject.GetComponent<UILabel>().text = "" + 0;
    }

    // Update is called once per frame
    void Update()
    {

        if (index < endingValue)
        {
            index = index + 1;
            this.gameObject.GetComponent<UILabel>().text = "" + index;
        }
        else if (index == endingValue)
        {
            // Pushing index past endingValue makes neither branch match again, so the bounce plays
            // once. Example: endingValue 3 shows 1, 2, 3 over three frames and bounces on the
            // fourth; endingValue 0 bounces on the first frame.
            index = 99999999;
            if (endingAnimation)
            {
                iTween.ScaleFrom(this.gameObject, iTween.Hash("x", 2, "y", 2, "z", 2, "Time", 1f, "EaseType", "easeOutBounce"));
            }
        }
        else
        {

        }
    }
} 
