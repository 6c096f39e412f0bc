/*
 * Copies a given color onto the attached camera's background, and reports the camera's current
 * background color back to a color picker.
 */
using UnityEngine;

public class CameraBgColor : MonoBehaviour
{
	private void OnSetColor(Color color)
	{
		GetComponent<Camera>().backgroundColor = color;
	}

	private void OnGetColor(ColorPicker picker)
	{
		picker.NotifyColor(GetComponent<Camera>().backgroundColor);
	}
}
