/*
 * Spawns the selected rival wrestlers for an entrance scene in Awake. It makes one per
 * GameConstants.TotalPlayers, loads the EntranceController animator from Resources for each, and
 * keeps them in Enemies. Each is parented to this object, the bike, the car or the skateboard by
 * entrance mode and placed with its entry in enemiesTransforms. It spawns only under a parent
 * named after the current mode, so only the matching copy acts.
 */
using System.Collections.Generic;
using UnityEngine;

public class EntranceEnemyInstantiate : MonoBehaviour
{
    
    private Animator[] enemyAnimators;
    private Animator anim;
    public GameObject[] PlayersAvatar;
    private GameObject enemy;

    public GameObject Car;
    public GameObject Bike;
    public GameObject Skateboard;

    public List<GameObject> Enemies = new List<GameObject>();

    /// <summary>
    /// Holds the local position, Euler rotation and scale for each spawned wrestler; it needs at
    /// least TotalPlayers entries, or indexing throws.
    /// </summary>
    public List<EnemyTransform> enemiesTransforms = new List<EnemyTransform>();
    [System.Serializable]
    public class EnemyTransform
    {
        public Vector3 position;
        public Vector3 rotation;
        public Vector3 scale;
    }

    public static EntranceEnemyInstantiate instance;

    void Awake()
    {
        // The first Awake claims instance even if its mode does not match and it spawns nothing.
        if (instance == null)
        {
            instance = this;
        }
        // This object needs a parent, and the name must equal the enum name; a parent named Bike
        // matches when entranceMode is Bike.
        if (transform.parent.name != GameConstants.entranceMode.ToString())
        {
            return;
        }

        enemyAnimators = new Animator[GameConstants.TotalPlayers];
        for (int i = 0; i < GameConstants.TotalPlayers; i++) {
            enemy = Instantiate(PrefabsContainer.instance.Wrestlers[GameConstants.GetSelectedEnemy(i)]);
            enemyAnimators[i] = enemy.GetComponent<Animator>();

            enemyAnimators[i].runtimeAnimatorController = Resources.Load("EntranceController") as RuntimeAnimatorController;
            Enemies.Add(enemy);
            // Every spawned wrestler gets this same name.
            enemy.name = "mixamorig:Hips";
            GameObject parent;
            switch (GameConstants.entranceMode)
            {
                case GameConstants.EntranceModes.Dance:
                    parent = gameObject;
                    break;
                case GameConstants.EntranceModes.Bike:
                    parent = Bike;
                    break;
                case GameConstants.EntranceModes.Car:
                    parent = Car;
                    break;
                case GameConstants.EntranceModes.Skateboard:
                    parent = Skateboard;
                    break;
                // Unlisted modes fall back to this object, as Dance does.
                default:
                    parent = gameObject;
                    break;
            }

            enemy.transform.parent = parent.transform;
            enemy.transform.localPosition = enemiesTransforms[i].position;
            enemy.transform.localEulerAngles = enemiesTransforms[i].rotation;
            enemy.transform.localScale = enemiesTransforms[i].scale;
        }
    }
}
