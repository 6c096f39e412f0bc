/*
 * Starts every child Animation on a random looping clip from names, at a random 0–3 second offset,
 * so audience members move out of step with each other.
 */
using UnityEngine;

public class AudienceContrler : MonoBehaviour {

	string[] names = new string[]{"Take 001", "SimpleMove","Claping", "Strike", "LeftRightShaking","LeftShaking", "RightHandShaknig"};
	
	void Start () {
		Animation[] animations = this.gameObject.GetComponentsInChildren<Animation>();
		foreach (Animation animation in animations)
		{
			string clip = names[Random.Range(0, names.Length)];
			animation.wrapMode = WrapMode.Loop;
			animation.CrossFade(clip);
			animation[clip].time = Random.Range(0.0f,3f);
		}
		
	}
	void Update () {
		
	}
}
