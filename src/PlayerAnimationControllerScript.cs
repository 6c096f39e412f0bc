/*
 * While no win status is set and a HUD-tagged object exists, sphere-casts forward from this
 * transform. It stores the hit distance in the static gloveDistance and plays the root's idle
 * animation when an "Enemy"-layer hit is closer than 0.2.
 */
using UnityEngine;

public class PlayerAnimationControllerScript : MonoBehaviour {

	private RaycastHit hit;
	private int layerName;
	public int minLayerMask = 11;
	public int maxLayerMask = 12;
	public static float gloveDistance;
	private int frameCount;
	private playerAnimation pAnimation;

	

	// Use this for initialization
	void Start () {
	
		layerName = LayerMask.NameToLayer ("Enemy");
		pAnimation = transform.root.gameObject.GetComponent<playerAnimation>();
	}
	void LateUpdate()
	{
		frameCount++;
		// The counter climbs to 16 before this passes and then resets to 0, so the cast runs once
		// every sixteen frames.
		if (frameCount > 15) {
			frameCount = 0;
			int layerMask = 106496;
			if (GameConstants.winStatus == GameConstants.WinStatus.NONE && GameObject.FindGameObjectWithTag ("HUD") != null &&
			    Physics.SphereCast (transform.position, .75f, transform.TransformDirection (Vector3.forward), out hit, Mathf.Infinity, layerMask)) {
				gloveDistance = hit.distance;
				if (hit.transform.gameObject.layer == layerName && hit.distance < .2) {
					pAnimation.playIdleAnimation ();
				}//if player is close to enemy detected gloves
				}
		}
	
	}//end of LateUpdate

}//end of class
