using UnityEngine;

public class FakeLightsManager : MonoBehaviour {

	public Material[] lightsMaterials;
	public Texture[] lightsTextures;

	public float secToChange = 1;
	float s;

	void Start () {
		s = secToChange;
	}
	
	void Update () {
		if(Time.timeSinceLevelLoad > s){
			s += secToChange;
			for(int i = 0; i < lightsMaterials.Length; i++){
				lightsMaterials[i].mainTexture = lightsTextures[UnityEngine.Random.Range(0, lightsTextures.Length)];
			}
		}
	}
}
