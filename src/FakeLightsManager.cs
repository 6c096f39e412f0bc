/*
 * Every secToChange seconds after level load, gives each listed material a random texture from
 * lightsTextures, keeping to a fixed schedule.
 */
using UnityEngine;

public class FakeLightsManager : MonoBehaviour {

	public Material[] lightsMaterials;
	public Texture[] lightsTextures;

	public float secToChange = 1;
	float nextChangeTime;

	void Start () {
		nextChangeTime = secToChange;
	}
	
	void Update () {
		if(Time.timeSinceLevelLoad > nextChangeTime){
			nextChangeTime += secToChange;
			for(int i = 0; i < lightsMaterials.Length; i++){
				lightsMaterials[i].mainTexture = lightsTextures[UnityEngine.Random.Range(0, lightsTextures.Length)];
			}
		}
	}
}
