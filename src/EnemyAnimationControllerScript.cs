/*
 * Caches, when the component starts, the index of the "Player" layer and the AiAnimation component
 * found on the root of this object's hierarchy.
 */
using UnityEngine;

public class EnemyAnimationControllerScript : MonoBehaviour {

	private RaycastHit hit;
	private int layerName;
	public int minLayerMask = 11;
	public int maxLayerMask = 12;
	public static float gloveDistance;
	private int frameCount;
	private AiAnimation aiAnimation;

	// Use this for initialization
	void Start () {
	
		layerName = LayerMask.NameToLayer ("Player");
		aiAnimation = transform.root.gameObject.GetComponent<AiAnimation>();
	}
	float tt;

	
}//end of class
