/*
 * Draws two buttons on each GUI pass: Attack turns on the first two Animators in player, which
 * must hold at least two entries, and reset reloads the scene named testttt.
 */
using UnityEngine;
#pragma warning disable 168
#pragma warning disable 219
public class GUIScript : MonoBehaviour
{
	public Animator[] player;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	void OnGUI()
	{
		if (GUI.Button(new Rect(100, Screen.height - 150, Screen.width - 400, 50), "Attack"))
		{
			player[0].enabled = true;
			player[1].enabled = true;
		}
		if (GUI.Button(new Rect(100, Screen.height - 200, Screen.width - 400, 50), "reset"))
		{
			Application.LoadLevel("testttt");
		}
	}
}
