/*
 * Two seconds after the enemy state becomes death, shows the tutorial markers and a hint. Once the
 * player is in afterDeath with markers visible, hides them, shows "Great." and clears it two
 * seconds later.
 */
using UnityEngine;

public class MarkerManager : MonoBehaviour 
{
	public GameObject markers;
	public UILabel messages;
	private bool enableMarker;

	void Start () 
	{
		markers.SetActive(false);
	}

	void Update () 
	{
		// enableMarker makes the delayed hint fire only once.
		if(enableMarker == false && AiScript.currentState == AiScript.EnemyState.death)
		{
			enableMarker = true;
			Invoke("message1", 2);
		}

		if(playerCombat.currentState == playerCombat.myPlayerState.afterDeath && markers.activeInHierarchy)
		{
			markers.SetActive(false);
			message2();
		}
	}

	private void message1()
	{
		markers.SetActive(true);
		messages.text = "Pick ladder and put it here to get money briefcase.";
	}

	private void message2()
	{
		messages.text = "Great.";
		Invoke("message3",2);
	}

	private void message3()
	{
		messages.text = string.Empty;
	}
}
