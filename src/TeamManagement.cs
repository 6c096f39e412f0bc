/*
 * Serializable record of one player's name, shirt number and four float stats, which the screens
 * divide by 100 and show as percentages; upgrades build a new instance instead of changing its
 * fields.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
[Serializable]
public class TeamManagement{
	public string PlayerName;
	public string ShirtNumber;
	public float Defense, Quickness, Stamina, Strength;

	public TeamManagement(string num, string name, float defense, float quickness, float stamina, float strength){
		this.PlayerName = name;
		this.ShirtNumber = num;
		this.Defense = defense;
		this.Quickness = quickness;
		this.Stamina = stamina;
		this.Strength = strength;
	}

	void Start () {

	}


	void Update () {
	
	}
}
