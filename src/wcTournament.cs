/*
 * Holds one group's slice of a team list: intialized appends the entries from start through end
 * inclusive, so 4 to 7 adds four entries.
 */
using UnityEngine; 
using System.Collections; 
#pragma warning disable 168
#pragma warning disable 219
[System.Serializable]
public class wcTournament {
    public System.Collections.ArrayList wcTeams = new System.Collections.ArrayList(); 
    void Start() {}
    void Update() {} 
    public void intialized(System.Collections.ArrayList arr, int start, int end) {
        for (int i = start; i <= end; i++) {
            wcTeams.Add(arr[i]);
        }
    }
}
