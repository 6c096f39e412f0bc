/*
 * Drives the entrance camera. Each LateUpdate it picks the player or enemy focus, may widen the
 * shot, and then orbits behind the target chosen by LevelManager.cameraState. Start caches the
 * default distance and height. ChangeTheDistance starts a gradual pull-back that also rewrites the
 * focus object's TweenRotation yaw range, and clearing changeDistance snaps back to the defaults.
 * smoothFollow keeps its eased distance in timeSpan across frames.
 */
using UnityEngine;

public class EntranceCamera : MonoBehaviour
{
    public Transform target;
    public float distance = 10.0f;
    public float height = 5.0f;
    public float heightDamping = 2.0f;
    public float rotationDamping = 3.0f;
    private float countTimer = 100f;
    public float Distance_2nd = -10.0f;
    private float timeSpan;

    public bool shouldTrack= false;

    public Transform enemyPlayer;
    public Transform ownPlayer;
    public Transform centralPath;

    public bool isEnemyActive = false;
    public static EntranceCamera instance;
        
    public float defaultDistance;
    public float defaultHeight;
    public bool changeDistance=false;
    Vector3 toRotation;
    Vector3 fromRotation;
    /// <summary>
    /// The first instance to start becomes the static instance. The player focus gets a yaw of -170
    /// before it is cached as ownPlayer.
    /// </summary>
    void Start()
    {
        if (instance == null)
        {
            instance = this;
        }
        defaultDistance = distance;
        defaultHeight = height;
        // If no object carries this tag, reading .transform on the null result throws.
        target = GameObject.FindGameObjectWithTag("EntrancePlayerFocus").transform;
        target.transform.localEulerAngles = new Vector3(target.transform.localEulerAngles.x, -170f, target.transform.localEulerAngles.z);
        ownPlayer = target.transform;
    }
    public void ChangeTheDistance()
    {        
        changeDistance = true;
    }

    void LateUpdate()
    {
        if (!isEnemyActive)
        {
            if (target == null)
            {
                target = GameObject.FindGameObjectWithTag("PlayerCamerFocus").transform;
                
            }

            // While set, this rewrites the TweenRotation yaws to 90 and -110 every frame, so the
            // focus object must carry a TweenRotation.
            if (changeDistance)
            {
                fromRotation = target.gameObject.GetComponent<TweenRotation>().from;
                toRotation = target.gameObject.GetComponent<TweenRotation>().to;

                fromRotation = new Vector3(fromRotation.x, 90, fromRotation.z);
                toRotation = new Vector3(toRotation.x, -110, toRotation.z);

                target.gameObject.GetComponent<TweenRotation>().from = fromRotation;
                target.gameObject.GetComponent<TweenRotation>().to = toRotation;

                // Distance grows 0.5 and height 0.02 per frame until it reaches Distance_2nd; for
                // example, from 10 it reaches a Distance_2nd of 14 after eight frames.
                if(distance < Distance_2nd)
                {
                    distance += 0.5f;
                    height += 0.02f;
                }
            }
            else
            {
                // These are the values cached in Start, restored at once rather than eased back.
                distance = defaultDistance;
                height = defaultHeight;
            }
        }
        else if (isEnemyActive)
        {
            if (enemyPlayer== null)
            {
                enemyPlayer = GameObject.FindGameObjectWithTag("EntranceEnemyFocus").transform;

            }

            if (changeDistance)
            {
                fromRotation = enemyPlayer.gameObject.GetComponent<TweenRotation>().from;
                toRotation = enemyPlayer.gameObject.GetComponent<TweenRotation>().to;

                fromRotation = new Vector3(fromRotation.x, 90, fromRotation.z);
                toRotation = new Vector3(toRotation.x, -110, toRotation.z);

                enemyPlayer.gameObject.GetComponent<TweenRotation>().from = fromRotation;
                enemyPlayer.gameObject.GetComponent<TweenRotation>().to = toRotation;
                if (distance < Distance_2nd)
                {
                    distance += 0.5f;
                    height += 0.02f;
                }
            }
            else
            {
                distance = defaultDistance;
                height = defaultHeight;
            }
        }

        // PLAYING becomes OWN_FOCUS on this frame, so the camera moves only from the next frame
        // on.
        switch (LevelManager.cameraState)
        {
            case LevelManager.GameCameraState.PLAYING:
                LevelManager.cameraState = LevelManager.GameCameraState.OWN_FOCUS;
                break;

            case LevelManager.GameCameraState.OWN_FOCUS:

                smoothFollow(target, distance, height, heightDamping,rotationDamping);
                break;

            case LevelManager.GameCameraState.ENEMY_FOCUS:
                if (enemyPlayer == null)
                {
                    enemyPlayer = GameObject.FindGameObjectWithTag("EntranceEnemyFocus").transform;
                }

                if (enemyPlayer != null)
                {
                    // Enemy shots use a fixed distance of 4, so the pull-back changes only the
                    // height here.
                    smoothFollow(enemyPlayer, 4.0f, height, heightDamping, rotationDamping);
                }
                break;
        }
    }
        

    /// <summary>
    /// The parameters shadow the fields of the same names, so each caller picks the target and
    /// framing.
    /// </summary>
    void smoothFollow(Transform target, float distance, float height, float heightDamping, float rotationDamping)
    {
        float wantedRotationAngle = target.eulerAngles.y;
        float wantedHeight = target.position.y + height;

        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;



        // Damping times deltaTime is the fraction of the remaining gap closed each frame; 3 × 0.02
        // s closes 6% of the yaw gap, and LerpAngle takes the short way around 360.
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

        transform.position = target.position;

        // timeSpan eases toward distance. It grows 5 units per second when short, shrinks 2 per
        // second when over by more than 0.5, and snaps to distance inside that band; from 0 to 10
        // takes about two seconds.
        if (timeSpan < distance)
            timeSpan += Time.deltaTime * 5;
        else if (timeSpan > distance + 0.5f)
            timeSpan -= Time.deltaTime * 2;
        else
            timeSpan = distance;

        // The camera backs off from the target along the damped yaw and then takes the damped
        // height, so spacing and height ease independently before it aims at the target.
        transform.position -= currentRotation * Vector3.forward * timeSpan;
        transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
        transform.LookAt(target, Vector3.up);

    }
}
