/*
 * Stand-in for CnControls' virtual joystick: its axes are the input table that the host sets
 * (`axis Horizontal 1`), as a thumb on the on-screen stick would.
 */
namespace CnControls
{
	public static class CnInputManager
	{
		public static float GetAxis(string axisName)
		{
			return UnityEngine.Input.GetAxis(axisName);
		}
	}
}
