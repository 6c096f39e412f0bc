/*
 * Stand-in for the IMGUI colour-picker asset: it draws nothing; NotifyColor, which the object being
 * coloured calls to report its colour (from its OnGetColor), keeps that colour as the picker's own.
 */
using UnityEngine;

public class ColorPicker : MonoBehaviour
{
	public int drawOrder;
	public bool useExternalDrawer;
	public Color color = Color.white;

	public void NotifyColor(Color value)
	{
		color = value;
	}

	public void _DrawGUI()
	{
	}
}
