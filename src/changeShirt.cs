/*
 * Shows only the hair object at the stored hairsIndex and hides every other one; an index outside
 * the array hides all of them.
 */
using UnityEngine;

public class changeShirt : MonoBehaviour
{
	public Texture[] Shirts;
	public GameObject[] Hairs;
	public Material VestMaterial;

	private void Start()
	{
		for (int i = 0; i < Hairs.Length; i++)
		{
			if (i == GameConstants.hairsIndex)
			{
				Hairs[i].gameObject.SetActive(true);
			}
			else
			{
				Hairs[i].gameObject.SetActive(false);
			}
		}
	}
}
