using UnityEngine;
using System.Collections;

public class TorunametManagerScript : MonoBehaviour
{
    private static TorunametManagerScript mInstance = null;

    public static TorunametManagerScript instance
    {
        get
        {
            if (mInstance == null)
            {
                Debug.Log("Instance is null");
            }

            return mInstance;
        }
    }

    public static int depthOfTournament = 3;

    ArrayList arrayOfTeams;

    public int tournamentProgressStatus = 1;


    public void Awake()
    {
        if (!ControllerScript.isTorunament)
        {
            Destroy(gameObject);
            return;
        }
        if (mInstance == null)
        {
            mInstance = this;
            arrayOfTeams = new ArrayList();
            Debug.Log("DontDestroyOnLoad");
            DontDestroyOnLoad(gameObject);
            selectRandomTeamsForTournament();
        }
        else
        {
            Debug.Log("DESTROY");
            Destroy(gameObject);
        }
        
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    public void selectRandomTeamsForTournament()
    {
        string[] teams = ControllerScript.getArrayOfTeams();

        int item = Random.Range(0, 9);
        string teamAvailable = teams[item];
        // if the team are not in arraylist, add that team in arrayList
        // this is necessary because when player replay game, the stack will not grown up, it will over-write the pervious value
        // we want to check the item selected is not already picked up
        if (!arrayOfTeams.Contains(teamAvailable) && item != ControllerScript.team1)
        {
            arrayOfTeams.Add(teamAvailable);
            ControllerScript.team2 = item;
            Debug.Log(ControllerScript.team1 + " VS " + ControllerScript.team2);
        }
        else
        {
            selectRandomTeamsForTournament();
        }
    }


}
