/*
 * Resets the speed slider to zero at start and publishes that value through the static speedVal.
 */
using UnityEngine;

public class UniformColorChange : MonoBehaviour
{
	public UISlider speedSet;
	public static float speedVal = 0f;
	public GameObject playerShortColor;
	private Vector3 mPos;

	private void Start()
	{
		speedSet.value = 0f;
		speedVal = speedSet.value;
	}

	private void Update()
	{
	}
}
