/*
 * Picks one random texture for the ring material and one for the arena material when the scene
 * starts.
 */
using UnityEngine;

public class ChangeEnvironment : MonoBehaviour
{
	public Texture[] ringTextures;
	public Texture[] arenaTextures;
	public Material ringMaterial;
	public Material arenaMaterial;
	private int minRndm;
	private int maxRndm;
	public int rndmRing;
	public int rndmArena;

	private void Start()
	{
		minRndm = 0;
		maxRndm = ringTextures.Length;
		// The upper bound of the integer Random.Range is exclusive, so the index runs from 0 to
		// Length - 1. Each texture array must be non-empty.
		rndmRing = Random.Range(minRndm, maxRndm);
		// This changes the material asset itself, so every renderer that shares it shows the new
		// texture.
		ringMaterial.mainTexture = ringTextures[rndmRing];
		maxRndm = arenaTextures.Length;
		rndmArena = Random.Range(minRndm, maxRndm);
		arenaMaterial.mainTexture = arenaTextures[rndmArena];
	}
}
