/*
 * An empty component whose start and late-update hooks do nothing.
 */
using UnityEngine;

public class ScoreHUD : MonoBehaviour {

	void Start () {

	
	}
	
	void LateUpdate () {

	}
}
