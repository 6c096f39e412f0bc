/*
 * Plays a short slow-motion intro before a match. Start cuts Time.timeScale to 0.1 and builds two
 * opponent figures under this object from the teams in ControllerScript.team2 and secTeam2. It
 * puts them and ownTagTeam on the Enemy layer and shows a label and briefcase chosen by game mode.
 * Invoke runs destroyMe after 1 scaled second, which at that time scale is about 10 real seconds.
 * destroyMe, OnDisable and OnDestroy all set timeScale back to 1, so the slowdown ends however the
 * object goes away.
 */
using UnityEngine;

public class DualClashMenuListener : MonoBehaviour {

	GameObject myPlayer;
	GameObject opponentPlayer;
	GameObject parentBox;
    public UILabel descriptionLabel;
    public GameObject ownTagTeam, briefcase;
	GameObject enemy;

	void Awake(){
	}
	void Start () {
		Time.timeScale = 0.1f;
		InstantiateEnemy();
		InstantiateSubstituteEnemy();
        ownTagTeam.gameObject.layer = LayerMask.NameToLayer("Enemy");
        MoveToLayer(ownTagTeam.transform);
        if (GameConstants.mode == GameConstants.GameMode.CLASHMODE)
        {
            descriptionLabel.text = "";
            briefcase.SetActive(true);

        }
        else
        {
            descriptionLabel.text = "NO MERCY";
            briefcase.SetActive(false);

        }
        // Enabling the component here starts the typewriter reveal of the text just set above.
        descriptionLabel.GetComponent<TypewriterEffect>().enabled = true;
		Invoke ("destroyMe", 1f);
	}

	/// <summary>
	/// Recurses depth-first through the whole subtree, so every nested child of root ends up on the
	/// Enemy layer, not only root itself.
	/// </summary>
	void MoveToLayer(Transform root)
	{
		root.gameObject.layer = LayerMask.NameToLayer("Enemy");
		foreach(Transform child in root)
		{
			MoveToLayer(child);
		}
	}
	
	void Update () {
	
	}

	void transformPlayers(){
		if(myPlayer)
		{
			myPlayer.transform.position = new Vector3(myPlayer.transform.position.x + 2f,myPlayer.transform.position.y,myPlayer.transform.position.z - 4f);
			iTween.MoveTo(myPlayer,iTween.Hash("x",myPlayer.transform.position.x,"z",myPlayer.transform.position.z,"easetype", iTween.EaseType.easeInOutSine,"time",.175f));
		}
		if(opponentPlayer)
		{
			opponentPlayer.transform.position = new Vector3(opponentPlayer.transform.position.x - 12f,opponentPlayer.transform.position.y,opponentPlayer.transform.position.z - 3f);
			iTween.MoveTo(opponentPlayer,iTween.Hash("x",opponentPlayer.transform.position.x,"z",opponentPlayer.transform.position.z,"easetype", iTween.EaseType.easeInOutSine,"time",.175f));
		}
	}
	void InstantiateEnemy()
	{
		parentBox = Instantiate (PrefabsContainer.instance.ParentBoxerPrefab);
		parentBox.transform.parent = gameObject.transform;
		parentBox.transform.localScale = new Vector3 (0.9f,0.9f,1f);
		parentBox.transform.localPosition = new Vector3 (0.35f,0.61f,-0.01f);
		parentBox.transform.eulerAngles = new Vector3 (0,0,0);
		// The prefab path is built from the team value. If no prefab by that name exists under
		// Resources, Load returns null and Instantiate throws.
		enemy = Instantiate(Resources.Load ("Prefabs/Opponent/Opponent_"+ControllerScript.team2) )as GameObject;
		parentBox.gameObject.layer = LayerMask.NameToLayer("Enemy");
		MoveToLayer(enemy.transform);
		// Animator clips bind to transforms by name, so the model is renamed to the bone name the
		// parent box's Animator expects. Rebind below resolves those bindings again now that the
		// model is its child.
		enemy.name = "mixamorig:Hips";
		enemy.transform.parent = parentBox.transform;
		enemy.transform.localScale = new Vector3 (0.8372937f,0.8372937f,0.8372937f);
		enemy.transform.localPosition = new Vector3 (0,1.11f,0f);
		enemy.transform.eulerAngles = new Vector3 (0,0.0001f,0);
		enemy.GetComponent<Animator> ().runtimeAnimatorController = parentBox.GetComponent<Animator> ().runtimeAnimatorController;
		parentBox.GetComponent<Animator> ().Rebind();
		transformPlayers ();
	}

	void InstantiateSubstituteEnemy(){
		// Reuses the parentBox and enemy fields, so after Start they refer to this second figure
		// only.
		parentBox = Instantiate (PrefabsContainer.instance.ParentBoxerPrefab);
		parentBox.transform.parent = gameObject.transform;
		parentBox.transform.localScale = new Vector3 (0.9f,0.9f,1f);
		parentBox.transform.localPosition = new Vector3 (-0.05f,0.61f,-0.21f);
		parentBox.transform.eulerAngles = new Vector3 (0,0,0);

		enemy = Instantiate(Resources.Load ("Prefabs/Opponent/Opponent_"+ControllerScript.secTeam2) )as GameObject;

		parentBox.gameObject.layer = LayerMask.NameToLayer("Enemy");
		MoveToLayer(enemy.transform);
		enemy.name = "mixamorig:Hips";
		enemy.transform.parent = parentBox.transform;
		enemy.transform.localScale = new Vector3 (0.8372937f,0.8372937f,0.8372937f);
		enemy.transform.localPosition = new Vector3 (0,1.11f,0);
		enemy.transform.eulerAngles = new Vector3 (0,0.0001f,0);
		enemy.GetComponent<Animator> ().runtimeAnimatorController = parentBox.GetComponent<Animator> ().runtimeAnimatorController;
		parentBox.GetComponent<Animator> ().Rebind();
		transformPlayers ();
	}
	void OnDestroy()
	{
		Time.timeScale = 1.0f;
	}
	void OnDisable()
	{
		
		Time.timeScale = 1.0f;
	}
	public void destroyMe()
	{
		Time.timeScale = 1.0f;
		Destroy (transform.root.gameObject);
	}
}
