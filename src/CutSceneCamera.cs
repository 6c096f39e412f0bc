/*
 * Drives a follow camera from a static state shared by every instance. Each LateUpdate turns
 * PLAYING into OWN_FOCUS, and in OWN_FOCUS runs smoothFollow on target. Any other state leaves the
 * camera where it is. smoothFollow eases yaw and height toward the target and pulls the camera
 * back to the set distance over time.
 */
using UnityEngine;

public class CutSceneCamera : MonoBehaviour
{

    public enum GameCameraState
    {
        PLAYING,
        OPPONENT_RECIEVING_UPPER_CUT_RIGHT,
        OPPONENT_RECIEVING_UPPER_CUT_LEFT,
        ENEMY_DEATH,
        OWN_DEATH,
        ENEMY_FOCUS,
        OWN_FOCUS,
        ROUND_BREAK,
        FAR_FOCUS,
        NEAR_FOCUS,
    };

    public Transform target;
    public float distance = 10.0f;
    public float height = 5.0f;
    public float heightDamping = 2.0f;
    public float rotationDamping = 3.0f;
    private float timeSpan;
    float countTimer = 100f;
    public bool shouldTrack;

    public Transform enemyPlayer;
    public Transform ownPlayer;
    public Transform centralPath;
    /// <summary>
    /// Static so other code can switch it without an instance; it starts as PLAYING, the first enum
    /// member.
    /// </summary>
    public static GameCameraState cameraState;

    void Start()
    {
       
    }

    void LateUpdate()
    {
        Debug.Log(" camera state is . " + cameraState);
        switch (cameraState)
        {
            case GameCameraState.PLAYING:

                cameraState = GameCameraState.OWN_FOCUS;
                break;

            case GameCameraState.OWN_FOCUS:

                 smoothFollow(target, distance, height, heightDamping, rotationDamping);
                break;
        }
    }

    void smoothFollow(Transform target, float distance, float height, float heightDamping, float rotationDamping)
    {       
      
        // Calculate the current rotation angles

        float wantedRotationAngle = target.eulerAngles.y + 180f;
        float wantedHeight = target.position.y + height;
        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;

        // Damp the rotation around the y-axis
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

        // Damp the height
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

        // Convert the angle into a rotation
        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

        transform.position = target.position;

        // Eases timeSpan toward distance: below it, timeSpan grows 5 units per second; above
        // distance + 0.5, it shrinks 2 per second; in between it snaps to distance. With distance
        // 10 at 60 fps it rises about 0.083 per frame and reaches 10 after roughly 2 s, and an
        // overshoot to 10.05 falls in the band and is set to 10.
        if (timeSpan < distance)
        {
            timeSpan += Time.deltaTime * 5;
        }
        else if (timeSpan > distance + 0.5f)
        {
            timeSpan -= Time.deltaTime * 2;
        }
        else
        {
            timeSpan = distance;
        }



        // The rotation is the target's yaw plus 180 degrees, so stepping back along its forward
        // puts the camera timeSpan units in front of the target, facing it.
        transform.position -= currentRotation * Vector3.forward * timeSpan;
        transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);

        // Always look at the target
        transform.LookAt(target, Vector3.up);
    }

}
