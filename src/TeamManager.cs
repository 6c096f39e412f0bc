/*
 * Serializable holder of two lists; both initializers append items from start to end inclusive, so
 * start 0 and end 10 add 11 items.
 */
using System;
using UnityEngine;
using System.Collections;
[Serializable]
public class TeamManager{

	public ArrayList wcTeams = new ArrayList();
	public ArrayList listPlayers = new ArrayList();

	void Start () {
	
	}
	
	void Update () {
	
	}

	public void intialized(ArrayList arr, int start, int end){
		for(int i = start;i<=end;i++)
			wcTeams.Add (arr[i]);
	}
	public void initializedPlayers(ArrayList arr, int start, int end){
		for(int i = start;i<=end;i++)
			listPlayers.Add (arr[i]);
	}

}
