/*
 * Shows one of three random tips on the loading screen. The fight texture appears only when the
 * one-shot flag is set, and the flag is cleared so the texture shows once.
 */
using UnityEngine;

public class LoadingMenuManager : MonoBehaviour 
{
	public UILabel hints;
	private int randomNumber;
	public GameObject fightTexture;

	void Start () 
	{
		// The upper bound is exclusive, so the value is 1, 2 or 3, each matching one tip.
		randomNumber = Random.Range (1, 4);
		if (randomNumber == 1)
			hints.text = "Match tips: Hit Enemy when his face is uncovered with gloves.";
		if (randomNumber == 2)
			hints.text = "Match tips: Win Maximum matches to improve your progress.";
		if (randomNumber == 3)
			hints.text = "Match tips: Upper cut punch will give you more points.";

		if (GameConstants.shouldShowLoadTexture)
		{
			fightTexture.SetActive (true);
			GameConstants.shouldShowLoadTexture = false;
		}
		else
		{
			fightTexture.SetActive (false);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
