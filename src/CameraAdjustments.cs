/*
 * Eases the camera this script sits on toward fixed close-up points while a player-customization
 * submenu is open, and back to where it started otherwise. Start stores the starting position in
 * an instance field and in the shared static resetCamera. Update snaps to resetCamera while the
 * main menu is showing. LateUpdate then does the easing, picking its target from
 * editPlayerMenuListener.customMenuState.
 */
using UnityEngine;

public class CameraAdjustments : MonoBehaviour {

	public bool shouldTrack;
	public float distance = 1f;
	public float height = 0.04f;
	public float heightDamping = 1.0f;
	
	//Camera Initial Positions
	Vector3 initialCameraPosition;
	Vector3 currentCameraPosition;
	Vector3 initialCameraAngles;
	/// <summary>
	/// Static, so all instances share it, and the last one to run Start decides where Update snaps
	/// back to.
	/// </summary>
	static Vector3 resetCamera;
	// Use this for initialization
	void Start () {
		initialCameraPosition = gameObject.transform.position;
		resetCamera = initialCameraPosition;
	}
	
	
	// Update is called once per frame
	void Update () {
		if (MenuManager.state == MenuManager.MenuState.MAIN_MENU)
		{
			// An instant jump, not eased; LateUpdate runs after Update in the same frame and eases
			// from here.
			gameObject.transform.position = resetCamera;
		}
	}
	
	
	void LateUpdate()
	{
		//Customization Face:
		if (editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.BEARD_MENU ||
            editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.HAIR_MENU ||
            editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.MOUSTACHE_MENU)
		{
			currentCameraPosition = new Vector3 (0.26f,2.72f,1.26f);			
			// Lerp moves a share t of the remaining gap each frame. With heightDamping 1 at 60
			// fps, t = 1 × 0.0167 × 4 ≈ 0.067, so the camera slows as it closes in. Lerp clamps t
			// at 1, so a very long frame jumps straight to the target.
			transform.position = Vector3.Lerp (transform.position,currentCameraPosition,heightDamping * Time.deltaTime * 4f);
		}
		//Player Gloves
		else if(editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.GLOVE_MENU)
		{
			currentCameraPosition = new Vector3 (0.53f,2.24f,2.92f);			
			transform.position = Vector3.Lerp (transform.position,currentCameraPosition,heightDamping * Time.deltaTime * 4f);
		}
		//Player Shorts
		else if(editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.SHORTS_MENU)
		{
			currentCameraPosition = new Vector3 (0.43f,1.41f,2.19f);			
			transform.position = Vector3.Lerp (transform.position,currentCameraPosition,heightDamping * Time.deltaTime * 4f);
		}
		//Player Tatto
		else if(editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.TATTOO_MENU)
		{
			currentCameraPosition = new Vector3 (0.64f,2.25f,2.62f);			
			transform.position = Vector3.Lerp (transform.position,currentCameraPosition,heightDamping * Time.deltaTime * 4f);
		}
		//Player Shoes
		else if(editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.SHOES_MENU)
		{
			currentCameraPosition = new Vector3 (0.2f,1.08f,2.62f);			
			transform.position = Vector3.Lerp (transform.position,currentCameraPosition,heightDamping * Time.deltaTime * 4f);
		}
		//Normal Camera
		else
		{
			// Without the ×4 the return is four times slower: t ≈ 0.017 per frame at 60 fps with
			// heightDamping 1.
			transform.position = Vector3.Lerp (gameObject.transform.position,
											   initialCameraPosition,
											   heightDamping * Time.deltaTime);
		}
	}
}
