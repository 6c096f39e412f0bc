/*
 * Plays hit sounds and spawns hit-effect prefabs loaded from Resources at a weapon grip point. The
 * grip is chosen from playerCombat's state: when the player attacks, ChairController's grip is
 * used, otherwise AiWeaponController's. punchEffects and soundEffects are public entry points.
 * WeaponHit delays weaponHitEffects by a given time. In daily challenges the player's own hits
 * spawn a cash burst in place of the usual effect. The ring centre is cached in Start for
 * weaponHitEffects.
 */
using UnityEngine;
using UnityEngine.AI;
using DG.Tweening;
public class SpecialComboScript : MonoBehaviour
{
    public Transform ringCenter;
    // Start is called before the first frame update
    void Start()
    {
        // ringCenter is assigned only when a RingCenter-tagged object exists, and weaponHitEffects
        // reads its position.
        if (GameObject.FindGameObjectWithTag("RingCenter"))
        {
            ringCenter = GameObject.FindGameObjectWithTag("RingCenter").transform;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
    public void punchEffects()
    {
        SoundEffectManager.instance.attackSoundClip();
		// Only the player's own attack can produce the cash burst. Any other state places
		// HitEffect7 at the AI weapon grip.
		if (playerCombat.currentState == playerCombat.myPlayerState.attack) {
            if (GameConstants.mode == GameConstants.GameMode.DAILY_CHALLENGE)
            {
                GameObject coinBurstPS = Instantiate(Resources.Load("Effects/CashExplode")) as GameObject;
                coinBurstPS.transform.position = new Vector3(ChairController._instance.chairGrip.transform.position.x, ChairController._instance.chairGrip.transform.position.y, ChairController._instance.chairGrip.transform.position.z);
            }
            else
            {
                GameObject hitGO = Instantiate(Resources.Load("Effects/HitEffect7")) as GameObject;
                hitGO.transform.position = new Vector3(ChairController._instance.chairGrip.transform.position.x, ChairController._instance.chairGrip.transform.position.y, ChairController._instance.chairGrip.transform.position.z);
            }

        }
        else
        {
            GameObject hitGO = Instantiate(Resources.Load("Effects/HitEffect7")) as GameObject;
            hitGO.transform.position = new Vector3(AiWeaponController._instance.chairGrip.transform.position.x, AiWeaponController._instance.chairGrip.transform.position.y, AiWeaponController._instance.chairGrip.transform.position.z);

        }


    }
    public void soundEffects() {
        // Nothing plays unless one of the fighters is in its impact state.
        if (playerCombat.currentState == playerCombat.myPlayerState.impact || AiScript.currentState == AiScript.EnemyState.impact) {
            SoundEffectManager.instance.attackSoundClip();
            SimplePunches();
        }
    }
    void SimplePunches()
    {
        // In a daily challenge the player's attack spawns cash at the chair grip and calls
        // CashScript's enableNow.
        if (GameConstants.mode == GameConstants.GameMode.DAILY_CHALLENGE && playerCombat.currentState == playerCombat.myPlayerState.attack)
        {
            GameObject coinBurstPS = Instantiate(Resources.Load("Effects/CashExplode")) as GameObject;
            coinBurstPS.transform.position = new Vector3(ChairController._instance.chairGrip.transform.position.x, ChairController._instance.chairGrip.transform.position.y, ChairController._instance.chairGrip.transform.position.z);
            CashScript.instance.enableNow();
        }
        else
        {
            // The integer overload excludes the upper bound, so random is 0 to 8 and one of
            // HitEffect0 to HitEffect8 is loaded.
            int random = Random.Range(0, 9);
            GameObject hitGO = Instantiate(Resources.Load("Effects/HitEffect" + random)) as GameObject;
            hitGO.transform.position = new Vector3(ChairController._instance.chairGrip.transform.position.x, ChairController._instance.chairGrip.transform.position.y, ChairController._instance.chairGrip.transform.position.z);
            // The final position is the player's chair grip when the player attacks, otherwise the
            // AI weapon's grip.
            if (playerCombat.currentState == playerCombat.myPlayerState.attack)
            {
                hitGO.transform.position = new Vector3(ChairController._instance.chairGrip.transform.position.x, ChairController._instance.chairGrip.transform.position.y, ChairController._instance.chairGrip.transform.position.z);

            }
            else
            {
                hitGO.transform.position = new Vector3(AiWeaponController._instance.chairGrip.transform.position.x, AiWeaponController._instance.chairGrip.transform.position.y, AiWeaponController._instance.chairGrip.transform.position.z);

            }
        }
    }
    void WeaponHit(float spanTime)
    {
        // Invoke looks the method up by its string name, so renaming weaponHitEffects needs this
        // string changed as well.
        Invoke("weaponHitEffects", spanTime);
    }
    void weaponHitEffects()
    {
        SoundEffectManager.instance.WeaponAttackSoundClip();
        // Same 0 to 8 range as in SimplePunches, so one of nine hit prefabs is picked.
        int random = Random.Range(0, 9);
        GameObject hitGO = Instantiate(Resources.Load("Effects/HitEffect" + random)) as GameObject;
        hitGO.transform.position = new Vector3(ringCenter.position.x, ringCenter.position.y + 2, ringCenter.position.z);
        if (playerCombat.currentState == playerCombat.myPlayerState.attack)
        {
            hitGO.transform.position = new Vector3(ChairController._instance.chairGrip.transform.position.x, ChairController._instance.chairGrip.transform.position.y, ChairController._instance.chairGrip.transform.position.z);

        }
        else
        {
            hitGO.transform.position = new Vector3(AiWeaponController._instance.chairGrip.transform.position.x, AiWeaponController._instance.chairGrip.transform.position.y, AiWeaponController._instance.chairGrip.transform.position.z);

        }
    }
}
