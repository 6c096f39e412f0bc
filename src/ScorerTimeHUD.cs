/*
 * Writes an mm:ss clock to this object's label each frame from accumulated scaled time; with
 * TRANSFORM_TIME 1, two seconds give 100 units and show 00:01.
 */
using UnityEngine;

public class ScorerTimeHUD : MonoBehaviour {

	public float timeMatch = 0;
	public int minutes = 0, seconds =0;
	public float TRANSFORM_TIME = 1;

	void Start () {
	}

	void Update () {
		timeMatch = timeMatch + (Time.deltaTime * TRANSFORM_TIME);
		int intTimeMatch = (int)(timeMatch * 50);
		minutes = intTimeMatch / 6000;
		seconds = (intTimeMatch % 6000)/100;
		string timerText = string.Format("{0:00}:{1:00}",minutes,seconds);
		this.gameObject.GetComponent<UILabel> ().text = timerText;
	}
}
