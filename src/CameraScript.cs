/*
 * Runs a third-person follow camera. Each LateUpdate it finds targets by tag, works out a camera
 * state from static flags, then places itself behind and above the chosen transform through
 * smoothFollow. LevelManager.cameraState is shared static state that this class both reads and
 * overwrites: PLAYING becomes OWN_FOCUS, OWN_DEATH hands over to ENEMY_FOCUS, and ENEMY_DEATH
 * returns to OWN_FOCUS. Start needs LevelManager.instance and PickupItemsContainer.instance to
 * already exist. During substitution, distance and height creep toward their substitution values,
 * and afterwards back to their defaults.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour
{
	public Transform target;
	public Transform substitutionTarget;
	private bool isDead;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	public GameObject[] reservedCamera;
	GameObject[] childrenGO;
	int ii;
	bool nullTarget = true;

	public bool shouldTrack;
	 /// <summary>
	 /// Seconds-scaled budget for ROUND_BREAK. It starts at 100 and this class only ever decrements
	 /// it.
	 /// </summary>
	 float countTimer = 100;

	public Transform enemyPlayer;
	public Transform ownPlayer, centralPath, movementFocus, chairFocus;
	public float defaultHeight, defaultDistance, heightInSub, distanceInSub;

	public string cameraState;
	/// <summary>
	/// Gates the tag re-acquisition logic. It is read in this class but never set here.
	/// </summary>
	public static bool isGameStarted = false;

	public static CameraScript instance;
	float Distance;
	/// <summary>
	/// Current back-off distance behind the target. It is shared by every state, so switching
	/// states eases the camera rather than jumping it.
	/// </summary>
	float timeSpan;

	void Start ()
	{
		if (instance == null)
			instance = this;

		defaultDistance = Vector3.Distance(LevelManager.instance.player.transform.position, LevelManager.instance.enemy.transform.position);

		if (chairFocus == null && PickupItemsContainer.instance.isChairAllowed)
		{
			// Uses the first child of the PickUp-tagged object. That object must exist and have a
			// child whenever chairs are allowed.
			chairFocus = GameObject.FindGameObjectWithTag ("PickUp").transform.GetChild (0).transform;
		}

		// ownPlayer gets the same focus transform here. ROUND_BREAK and enableTweenerOnTargets
		// rely on it later.
		if (isGameStarted) {
			target = GameObject.FindGameObjectWithTag ("PlayerCamerFocus").transform;

			ownPlayer = target.transform;
		}
		reservedCamera = GameObject.FindGameObjectsWithTag("PlayerCamerFocus");

		// Records the inspector distance and height. The OWN_FOCUS and ENEMY_FOCUS branches step
		// back to these after a substitution zoom.
		defaultDistance = distance;
		defaultHeight = height;
	}

	/// <summary>
	/// Depth-first, pre-order search by name. It returns the first match, or null when nothing in
	/// the subtree matches.
	/// </summary>
	Transform SearchHierarchyForBone(Transform current, string name)
	{
		if (current.name == name)
			return current;

		for (int i = 0; i < current.childCount; ++i)
		{
			Transform found = SearchHierarchyForBone(current.GetChild(i), name);
			if (found != null)
				return found;
		}

		return null;
	}

	/// <summary>
	/// Re-reads both focus transforms by tag and leaves a field unchanged when its tag is absent.
	/// When the player is found, it also snaps movementFocus to the player's pose, so movementFocus
	/// must be assigned.
	/// </summary>
	public void GetPlayerAndEnemy ()
	{
		if (GameObject.FindGameObjectWithTag ("PlayerCamerFocus"))
		{
			target = GameObject.FindGameObjectWithTag ("PlayerCamerFocus").transform;
			nullTarget = false;

			movementFocus.transform.position = target.transform.position;
			movementFocus.transform.rotation = target.transform.rotation;
		}

		if (GameObject.FindGameObjectWithTag ("EnemyCameraFocus"))
		{
			enemyPlayer = GameObject.FindGameObjectWithTag ("EnemyCameraFocus").transform;
		}
	}

	public void AssignGameobject (Transform obj)
	{
		chairFocus = obj;
	}

	void LateUpdate ()
	{
		// Retries every frame until a player focus exists, then stops checking.
		if (nullTarget && GameObject.FindGameObjectWithTag ("PlayerCamerFocus"))
		{
			target = GameObject.FindGameObjectWithTag ("PlayerCamerFocus").transform;
			nullTarget = false;
		}

		// During substitution, the camera follows substitutionTarget and skips every tag lookup.
		if (GameConstants.isSubsituted || (ActionSwipeListener.instance != null && ActionSwipeListener.instance.isSubstitutionTriggered))
		{
			target = substitutionTarget;
		} else
		{
			if (GameObject.FindGameObjectWithTag ("PlayerCamerFocus"))
			{
				target = GameObject.FindGameObjectWithTag ("PlayerCamerFocus").transform;
			}

			if (GameConstants.mode == GameConstants.GameMode.TUTORIAL)
			{
				GetPlayerAndEnemy ();
			}

			// Re-acquires targets when either is null, has lost its tag, or has an inactive root.
			if (isGameStarted)
			{
				if (target == null || enemyPlayer == null)
				{
					GetPlayerAndEnemy ();
				}

				if (target.gameObject.tag != "PlayerCamerFocus" || enemyPlayer.gameObject.tag != "EnemyCameraFocus")
				{
					GetPlayerAndEnemy ();
				}

				if (!target.root.gameObject.activeInHierarchy || target.root.gameObject == null)
				{
					GetPlayerAndEnemy ();
				}
			}
		}

		// Later assignments win. For example, if substitueInProgress and ChairController
		// focusWeapon are both true, the state ends up as Chair_Focus.
		if (GameConstants.substitueInProgress)
		{
			LevelManager.cameraState = LevelManager.GameCameraState.OWN_FOCUS;
		} else if (GameConstants.enemyInSubstitute)
		{
			LevelManager.cameraState = LevelManager.GameCameraState.ENEMY_FOCUS;
		}

		if (GameConstants.enemyCanAttackWithWeapon)
		{
			LevelManager.cameraState = LevelManager.GameCameraState.ENEMY_FOCUS;
		}

		if (ChairController._instance.focusWeapon || AiWeaponController._instance.focusWeapon)
		{
			LevelManager.cameraState = LevelManager.GameCameraState.Chair_Focus;
		}

		// Holds the name of the state chosen before the switch, which may still change it.
		cameraState = LevelManager.cameraState.ToString();

		switch (LevelManager.cameraState)
		{
			case LevelManager.GameCameraState.PLAYING:
				// The camera does not move this frame; OWN_FOCUS takes effect on the next one.
				LevelManager.cameraState = LevelManager.GameCameraState.OWN_FOCUS;

				break;

			case LevelManager.GameCameraState.OWN_FOCUS:
				if (GameConstants.enemyInSubstitute || GameConstants.substitueInProgress)
				{
					// Steps by 1 per frame and can overshoot. With distance 10 and distanceInSub
					// 12.5, it goes 11, 12, then 13, because 12 is still below 12.5.
					if (distance < distanceInSub)
					{
						distance += 1f;
					}
					if (height < heightInSub)
					{
						height += 1f;
					}

					smoothFollow (target, distance, height, heightDamping, rotationDamping);
				} else
				{
					// Shrinks by 1 per frame back toward the recorded defaults.
					if (distance > defaultDistance)
					{
						distance -= 1f;
					}
					if (height > defaultHeight)
					{
						height -= 1f;
					}

					smoothFollow (target, distance, height, heightDamping, rotationDamping);
				}

				break;

			case LevelManager.GameCameraState.ENEMY_FOCUS:
				if (enemyPlayer == null)
				{
					enemyPlayer = GameObject.FindGameObjectWithTag ("EnemyCameraFocus").transform;
				}
				if (GameConstants.enemyInSubstitute || GameConstants.substitueInProgress)
				{
					if (distance < distanceInSub)
					{
						distance += 1f;
					}
					if (height < heightInSub)
					{
						height += 1f;
					}

					smoothFollow (enemyPlayer, distance, height, heightDamping, rotationDamping);
				} else
				{
					if (distance > defaultDistance)
					{
						distance -= 1f;
					}
					if (height > defaultHeight)
					{
						height -= 1f;
					}

					smoothFollow (enemyPlayer, distance, height, heightDamping, rotationDamping);
				}

				break;

			case LevelManager.GameCameraState.FAR_FOCUS:
				// FAR_FOCUS and NEAR_FOCUS use fixed distances of 6.5 and 5 around centralPath,
				// ignoring the distance field.
				smoothFollow (centralPath, 6.5f, height, heightDamping, rotationDamping);

				break;

			case LevelManager.GameCameraState.NEAR_FOCUS:
				smoothFollow (centralPath, 5f, height, heightDamping, rotationDamping);

				break;

			case LevelManager.GameCameraState.Movement_Focus:
				smoothFollow (movementFocus, 5f, height, heightDamping, rotationDamping);

				break;

			case LevelManager.GameCameraState.Chair_Focus:
				smoothFollow (chairFocus, 5f, height, heightDamping, rotationDamping);

				break;
			case LevelManager.GameCameraState.ROUND_BREAK:
				// At 15 per scaled second, the initial 100 lasts about 6.7 seconds on the enemy
				// before switching to ownPlayer. Because countTimer is not refilled in this class,
				// later round breaks go straight to ownPlayer.
				if (countTimer > 0)
				{
					if (enemyPlayer == null)
					{
						enemyPlayer = GameObject.FindGameObjectWithTag ("EnemyCameraFocus").transform;
					}
					// Pulls the camera 0.58 closer and raises it 1.1 higher than the current zoom.
					smoothFollow (enemyPlayer, distance - 0.58f, height + 1.1f, heightDamping, rotationDamping);

					countTimer -= 15 * Time.deltaTime;
				} else
				{
					smoothFollow (ownPlayer, distance - 0.58f, height + 1.1f, heightDamping, rotationDamping);
				}

				break;
			case LevelManager.GameCameraState.OWN_DEATH:
				// Runs for a single frame, then hands over to ENEMY_FOCUS.
				smoothFollow (target, distance, height, heightDamping, rotationDamping);

				LevelManager.cameraState = LevelManager.GameCameraState.ENEMY_FOCUS;

				enableTweenerOnTargets ();

				break;

			case LevelManager.GameCameraState.ENEMY_DEATH:
				if (enemyPlayer == null)
				{
					enemyPlayer = GameObject.FindGameObjectWithTag ("EnemyCameraFocus").transform;
				}
				smoothFollow (enemyPlayer, 4f, height, heightDamping, rotationDamping);

				// Since Time.deltaTime shrinks with timeScale, the decay is roughly exponential:
				// going from 1 to 0.1 takes about ln(10)/0.5 ≈ 4.6 real seconds. After that, time
				// snaps back to normal speed.
				if (Time.timeScale > 0.1f)
				{
					Time.timeScale -= (0.5f) * Time.deltaTime;
				} else
				{
					Time.timeScale = 1.0f;
					LevelManager.cameraState = LevelManager.GameCameraState.OWN_FOCUS;
				}

				enableTweenerOnTargets ();

				break;
		};
	}

	/// <summary>
	/// The parameters shadow the fields of the same names. Yaw and height are lerped by damping ×
	/// deltaTime. The camera is then placed at the target, backed off along the yaw-only forward
	/// axis by timeSpan, lifted to the lerped height and aimed at the target. It also bails out
	/// when enemyPlayer is missing, even if enemyPlayer is not the transform being followed.
	/// </summary>
	void smoothFollow (Transform target, float distance, float height, float heightDamping, float rotationDamping)
	{
		if (target == null || enemyPlayer == null)
		{
			if (isGameStarted)
			{
				GetPlayerAndEnemy ();

				if (target == null || enemyPlayer == null)
				{
					return;
				}
			}
		}
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;

		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;

		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);

		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);

		transform.position = target.position;

		// Grows 5 per second when short of the goal, shrinks 2 per second when more than 0.5 past
		// it, and otherwise snaps to it. For example, starting at 4 toward 5 at 60 fps, it gains
		// about 0.083 per frame; on reaching 5.05 it snaps to 5.
		if (timeSpan < distance)
		{
			timeSpan += (Time.deltaTime * 5);
		} else if (timeSpan > (distance + .5f))
		{
			timeSpan -= (Time.deltaTime * 2);
		} else
		{
			timeSpan = distance;
		}
		transform.position -= currentRotation * Vector3.forward * timeSpan;
		transform.position = new Vector3 (transform.position.x, currentHeight, transform.position.z);
		transform.LookAt (target, Vector3.up );
	}

	/// <summary>
	/// Enables TweenRotation on all three focus transforms, which must all be non-null. It does so
	/// at most once, because isDead is only ever set true.
	/// </summary>
	public void enableTweenerOnTargets ()
	{
		if (!isDead)
		{
			if (target.GetComponent<TweenRotation>() != null)
			{
				target.GetComponent<TweenRotation>().enabled = true;
			}

			if (enemyPlayer.GetComponent<TweenRotation>() != null)
			{
				enemyPlayer.GetComponent<TweenRotation>().enabled = true;
			}

			if (ownPlayer.GetComponent<TweenRotation>() != null)
			{
				ownPlayer.GetComponent<TweenRotation>().enabled = true;
			}

			isDead = true;
		}
	}
}
