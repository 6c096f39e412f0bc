/*
 * Holds the prize on top of the ladder and decides the round. Its trigger stays off until 30
 * seconds after StartedGame. The first fighter collider to touch it turns it off, picks the matching
 * grip, and timed Invoke calls attach the prize after 0.5 s, start the descent after 1 s and end the
 * round 3 s later. The grip found on touch is kept in chairGrip for the delayed AssignPosition.
 */
using UnityEngine;

public class TitleRewardController : MonoBehaviour
{

    /// <summary>
    /// Only the first instance to wake is stored; later ones leave it unchanged.
    /// </summary>
    public static TitleRewardController instance;

    BoxCollider thiscollider;

    private void Awake()
    {
        if(instance == null)
        {
            instance = this;
        }

        thiscollider = GetComponent<BoxCollider>();

        // Off from the start so nobody can reach the prize before the delay that StartedGame
        // schedules.
        thiscollider.enabled = false;
    }

    public void StartedGame()
    {
        // Invoke looks the method up by its name string, so renaming EnableCollider breaks the
        // delay without any compile error.
        Invoke("EnableCollider" , 30f);
    }
    private void EnableCollider()
    {
        thiscollider.enabled = true;
    }
    public GameObject chairGrip;

    private void OnTriggerEnter(Collider other)
    {
        if (!thiscollider.enabled)
            return;
        if(other.gameObject.tag == "PlayerCollider")
        {
            // Kept in a field because AssignPosition reads it half a second later; the collider
            // is off from this touch on, so no other touch replaces it.
            thiscollider.enabled = false;
            chairGrip = GameObject.FindGameObjectWithTag("ChairGrip");

             playerAnimation.Share.stopAnimation("Climb");

            // Zeroes the pitch left over from climbing while keeping the facing (y) and the roll.
            LevelManager.instance.player.transform.localEulerAngles = new Vector3(0, LevelManager.instance.player.transform.localEulerAngles.y, LevelManager.instance.player.transform.localEulerAngles.z);

            Invoke("AssignPosition" , 0.5f);

            Invoke("MoveDownPlayer" , 1f);

        }

        else if(other.gameObject.tag == "EnemyCollider")
        {
            thiscollider.enabled = false;
            chairGrip = GameObject.FindGameObjectWithTag("EnemyChairGrip");

            AiAnimation.Share.animator.SetBool("Climb" , false);

             LevelManager.instance.enemy.transform.localEulerAngles = new Vector3(0, LevelManager.instance.enemy.transform.localEulerAngles.y, LevelManager.instance.enemy.transform.localEulerAngles.z);

            Invoke("AssignPosition" , 0.5f);

            Invoke("MoveDownEnemy" , 1f);
        }

    }

    void AssignPosition()
    {
        // Reparents the prize to the winner's grip and snaps it there; the collider is already
        // off since the touch.
        transform.parent = chairGrip.transform;
        transform.localPosition = Vector3.zero;
        GetComponent<BoxCollider>().enabled = false;
    }

    void victorySound()
    {
        SoundEffectManager.instance.playCrowdCheeringSound();
    }

    void MoveDownPlayer()
    {
        playerMovement._instance.moveUp = false;
        playerMovement._instance.moveDown = true;

        // Shifts the ladder 1.2 units along its own left and turns the enemy 90 degrees about the
        // vertical axis.
        LevelManager.instance.ladder.transform.Translate(Vector3.left * 1.2f);
        LevelManager.instance.enemy.transform.Rotate(Vector3.down * 90);

       

        SoundEffectManager.instance.playBellSoundClip();

         // Trace for a touch at time t: attach at t+0.5, descent at t+1, round ends at t+4.
         Invoke("EndGame" , 3f);

    }

    void MoveDownEnemy()
    {
        AiMovement._instance.moveUp = false;
        AiMovement._instance.moveDown = true;

        LevelManager.instance.ladder.transform.Translate(Vector3.left * 1.2f);
        // Same as MoveDownPlayer with the roles swapped, so here the player is the one turned.
        LevelManager.instance.player.transform.Rotate(Vector3.down * 90);

        SoundEffectManager.instance.playBellSoundClip();

         Invoke("EndGame" , 3f);
    }

    void EndGame()
    {
        LevelManager.instance.MoneyInBank_Completed();
    }
}
