/*
 * Saves and loads four tournament ArrayLists (all teams, super 8, semi-final, final) as
 * BinaryFormatter files under Application.persistentDataPath, one fixed file name per list. Each
 * save creates or overwrites its file. Each load does nothing when its file is absent; otherwise
 * it deserializes through TeamListBinder and assigns the result to the matching GameConstants
 * static field instead of returning it. The pairs are wcSave/wcLoad, wcS8Save/wcS8Load,
 * wcS4Save/wcSFLoad and wcFinalSave/wcFinalLoad.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

public class GameStorage: MonoBehaviour {
	public static GameStorage storage;
	public float health;
	public float experience;

	public void Awake(){
	}

	/// <summary>
	/// Decides which types the formatter may create while reading a save file. Only ArrayList,
	/// object[], string, primitive types and tournamentTeam are allowed.
	/// </summary>
	sealed class TeamListBinder : SerializationBinder {
		public override Type BindToType(string assemblyName, string typeName){
			// The assembly name is ignored, and Type.GetType with a bare name returns null for
			// types outside the core library and the calling assembly. tournamentTeam is therefore
			// matched below by full name.
			Type type = Type.GetType(typeName);
			if (type == typeof(ArrayList) || type == typeof(object[]) || type == typeof(string) || (type != null && type.IsPrimitive)) {
				return type;
			}
			if (typeName == typeof(tournamentTeam).FullName) {
				return typeof(tournamentTeam);
			}
			// Throwing here aborts Deserialize, so a file naming any other type is not loaded and
			// the exception reaches the caller of the load method.
			throw new SerializationException("Unexpected type in save file: " + typeName);
		}
	}

	//doing world cup serialization
	public static void wcSave(System.Collections.ArrayList wcTeams){
		BinaryFormatter binaryFormatter = new BinaryFormatter ();
		// File.Create truncates an existing file, so each save replaces the previous list
		// entirely.
		FileStream file = File.Create (Application.persistentDataPath + "/wcTeamInfo.dat");
		binaryFormatter.Serialize (file, wcTeams);
		file.Close();
	}
	public static void wcLoad(){
		// When the file is missing, GameConstants.wcPlayingTeams keeps whatever value it already
		// had.
		if (File.Exists(Application.persistentDataPath +"/wcTeamInfo.dat")) {
			BinaryFormatter binaryFormatter = new BinaryFormatter ();
			binaryFormatter.Binder = new TeamListBinder ();
			using FileStream file = File.Open(Application.persistentDataPath + "/wcTeamInfo.dat", FileMode.Open);
			// The root object must be an ArrayList or the cast throws.
			GameConstants.wcPlayingTeams = (System.Collections.ArrayList)binaryFormatter.Deserialize (file);
			file.Close();
		}
	}

	//serialization for super8 teams
	public static void wcS8Save(System.Collections.ArrayList wcSuper8Teams){
		BinaryFormatter binaryFormatter = new BinaryFormatter ();
		FileStream file = File.Create (Application.persistentDataPath + "/wcSuper8TeamInfo.dat");
		binaryFormatter.Serialize (file, wcSuper8Teams);
		file.Close();
	}
	public static void wcS8Load(){
		if (File.Exists (Application.persistentDataPath + "/wcSuper8TeamInfo.dat")) {
			BinaryFormatter binaryFormatter = new BinaryFormatter ();
			binaryFormatter.Binder = new TeamListBinder ();
			using FileStream file = File.Open (Application.persistentDataPath + "/wcSuper8TeamInfo.dat", FileMode.Open);
			GameConstants.wcKOTeams = (System.Collections.ArrayList)binaryFormatter.Deserialize (file);
			file.Close();
		}
	}

	//serialization for semi final teams
	public static void wcS4Save(System.Collections.ArrayList wcSFTeams){
		BinaryFormatter binaryFormatter = new BinaryFormatter ();
		// wcS4Save writes the same file that wcSFLoad reads, so those two form a pair despite
		// their names.
		FileStream file = File.Create (Application.persistentDataPath + "/wcSFTeamInfo.dat");
		binaryFormatter.Serialize (file, wcSFTeams);
		file.Close();
	}
	public static void wcSFLoad(){
		if (File.Exists(Application.persistentDataPath +"/wcSFTeamInfo.dat")) {
			BinaryFormatter binaryFormatter = new BinaryFormatter ();
			binaryFormatter.Binder = new TeamListBinder ();
			using FileStream file = File.Open(Application.persistentDataPath + "/wcSFTeamInfo.dat", FileMode.Open);
			GameConstants.wcSFTeams = (System.Collections.ArrayList)binaryFormatter.Deserialize (file);
			file.Close();
		}
	}

	//serialization for finals teams
	public static void wcFinalSave(System.Collections.ArrayList wcFinalTeams){
		BinaryFormatter binaryFormatter = new BinaryFormatter ();
		FileStream file = File.Create (Application.persistentDataPath + "/wcfinalTeamInfo.dat");
		binaryFormatter.Serialize (file, wcFinalTeams);
		file.Close();
	}
	public static void wcFinalLoad(){
		if (File.Exists(Application.persistentDataPath +"/wcfinalTeamInfo.dat")) {
			BinaryFormatter binaryFormatter = new BinaryFormatter ();
			binaryFormatter.Binder = new TeamListBinder ();
			using FileStream file = File.Open(Application.persistentDataPath + "/wcfinalTeamInfo.dat", FileMode.Open);
			GameConstants.wcFinalTeams = (System.Collections.ArrayList)binaryFormatter.Deserialize (file);
			file.Close();
		}
	}
}
