/*
 * Stores the highest level numbers reached in PlayerPrefs and sends a Unity Analytics
 * "LevelNumber" custom event each time a new high is passed. InitalCalls loads both stored values
 * into the static fields. UpdateAnalytics then compares them against GameConstants.MapLevelNo, so
 * InitalCalls has to run first or both fields start at zero. Levels above 10 are tracked in
 * MaximumLevelPlayed and sent as "levelHigh"; any other new high goes through
 * initialMaximumLevelPlayed as "level".
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Analytics;

public class AnalyticConstants : MonoBehaviour
{
    public static int MaximumLevelPlayed;
    public static int initialMaximumLevelPlayed;


// Use this for initialization
void Start ()
    {
        }

// Update is called once per frame
void Update ()
    {
}
public static void InitalCalls(){
   
    MaximumLevelPlayed=getMaximumLevelPlayed();
    initialMaximumLevelPlayed=getinitialMaximumLevelPlayed();

   
}    
 public static void saveMaximumLevelPlayed(int num) {
	
		PlayerPrefs.SetInt("MaximumLevelPlayed", num);
		
	}

public static int  getMaximumLevelPlayed()
{
      return PlayerPrefs.GetInt("MaximumLevelPlayed", 0);
}
    
public static void saveinitialMaximumLevelPlayed(int num)
{
		
		PlayerPrefs.SetInt("initialMaximumLevelPlayed ", num);
		
}

public static int getinitialMaximumLevelPlayed()
{
     
     // The key must match the one in saveinitialMaximumLevelPlayed character for character,
     // including the trailing space, or the read returns the default 0.
     return PlayerPrefs.GetInt("initialMaximumLevelPlayed ", 0);
}    


public static void UpdateAnalytics()
{
    

     // Example: MapLevelNo 12 with MaximumLevelPlayed 11 saves 12 and sends levelHigh=12. With
     // MaximumLevelPlayed 15 and initialMaximumLevelPlayed 8, it falls through to the else branch
     // and sends level=12.
     if(GameConstants.MapLevelNo>10 && GameConstants.MapLevelNo>MaximumLevelPlayed)
     {  
         
          MaximumLevelPlayed++;
          saveMaximumLevelPlayed(GameConstants.MapLevelNo);
        
         MaximumLevelPlayed=GameConstants.MapLevelNo;
         Analytics.CustomEvent("LevelNumber", new Dictionary<string, object>
         {
            { "levelHigh", GameConstants.MapLevelNo }
         });
        
     }
     else if(GameConstants.MapLevelNo>initialMaximumLevelPlayed)
             {  
                initialMaximumLevelPlayed++; 
                saveinitialMaximumLevelPlayed(GameConstants.MapLevelNo);  
                 
               
                 initialMaximumLevelPlayed=GameConstants.MapLevelNo;
                 Analytics.CustomEvent("LevelNumber", new Dictionary<string, object>
                 {
                    { "level", GameConstants.MapLevelNo }
                 });
             }
    
    
}




   
}
