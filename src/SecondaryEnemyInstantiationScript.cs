/*
 * Builds the wrestler model under this object when it wakes. In tutorial mode it picks a random
 * wrestler; otherwise it takes the one chosen in ControllerScript.secTeam2. The new model is
 * placed at the parent's origin and then registered according to this object's name in the
 * Wrestling_Match scene.
 */
using UnityEngine;

public class SecondaryEnemyInstantiationScript : MonoBehaviour {

	public GameObject[] PlayersAvatar;

	public GameObject  enemy;

	void Awake () {
		if (GameConstants.mode == GameConstants.GameMode.TUTORIAL) {
			// Random.Range with int bounds excludes the upper one, so this picks index 3 to 9.
			enemy =  Instantiate(  PrefabsContainer.instance.Wrestlers[Random.Range(3,10)] );
		} else {
			// secTeam2 counts from 1, so a value of 1 selects Wrestlers[0].
			enemy   =   Instantiate(  PrefabsContainer.instance.Wrestlers[ ControllerScript.secTeam2 -1] );
		}

		enemy.name              =   "mixamorig:Hips";
		enemy.transform.parent  =   this.gameObject.transform;

		enemy.transform.localScale  =   new Vector3(1,1,1);
		enemy.transform.localPosition   =  new Vector3(0,0,0);
		enemy.transform.eulerAngles =   new Vector3(0,0,0);

		if (this.gameObject.transform.parent.gameObject.tag == "EntrancePlayers")
		{
			// Under an "EntrancePlayers" parent the model is raised 0.8 units.
			enemy.transform.localPosition   =  new Vector3(0,0.8f,0);
			enemy.transform.localEulerAngles  =  new Vector3(0,0,0);
		}
		if(this.gameObject.name.Equals("SecondaryEnemy") && Application.loadedLevelName.Equals("Wrestling_Match") ){

			GameObject.FindGameObjectWithTag ("SubstituteEnemy").GetComponent<SubstituteEnemyManager>().ownPlayers[1] = enemy;
			enemy.SetActive(true);
		}
		if (this.gameObject.name.Equals("PlayerEnemyIA") &&  Application.loadedLevelName.Equals("Wrestling_Match")) {
			// The substitute enemy is stored in two places and kept hidden until it is needed.
			LevelManager.instance.subEnemy= enemy;
			GameConstants.subEnemy=enemy;
			enemy.SetActive(false);
			GameConstants.subEnemy.SetActive(false);
		}
	}
}
