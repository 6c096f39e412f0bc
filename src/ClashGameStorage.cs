/*
 * Saves tournament team lists as binary files under Application.persistentDataPath and reads them
 * back into ClashConstants' static lists. Each Save/Load pair shares one file name. A save
 * serializes the given ArrayList with BinaryFormatter and replaces any earlier file. The matching
 * load swaps the whole static list for the deserialized one. Loads do nothing when the file is
 * absent, so the static list keeps whatever it held, and list elements must be serializable for a
 * save to succeed.
 */
using UnityEngine;
using System.Collections;

using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

public class ClashGameStorage : MonoBehaviour {

    public static GameStorage storage;

    public float health;
    public float experience;

    public void Awake()
    {
    }

    /// <summary>
    ///   used in tournament mode
    /// </summary>
    public static void clashSave(System.Collections.ArrayList clashTeams)
    {
        BinaryFormatter bf = new BinaryFormatter();
        // File.Create truncates an existing file, so each save replaces the previous snapshot
        // rather than adding to it.
        FileStream file = File.Create(Application.persistentDataPath + "/clashTeamInfo.dat");

        bf.Serialize(file, clashTeams);
        file.Close();
    }


    public static void clashLoad()
    {
        // With no file yet (before any clashSave), the method returns without a message and
        // ClashConstants.clashPlayingTeams is left as it was, not cleared.
        if (File.Exists(Application.persistentDataPath + "/clashTeamInfo.dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = File.Open(Application.persistentDataPath + "/clashTeamInfo.dat", FileMode.Open);

            // The cast expects an ArrayList, as clashSave writes. The static field is pointed at a
            // new list object, so code still holding the old list does not see the loaded teams.
            ClashConstants.clashPlayingTeams = (System.Collections.ArrayList)bf.Deserialize(file);

            file.Close();
        }
    }



    /// <summary>
    /// Pairs with clashS16Load, which writes its result into ClashConstants.clashQuarterFinalTeams.
    /// </summary>
    public static void clashS16Save(System.Collections.ArrayList clashSuper16Teams)
    {
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(Application.persistentDataPath + "/clashSuper16TeamInfo.dat");

        bf.Serialize(file, clashSuper16Teams);
        file.Close();
    }

    public static void clashS16Load()
    {
        if (File.Exists(Application.persistentDataPath + "/clashSuper16TeamInfo.dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = File.Open(Application.persistentDataPath + "/clashSuper16TeamInfo.dat", FileMode.Open);

            ClashConstants.clashQuarterFinalTeams = (System.Collections.ArrayList)bf.Deserialize(file);

            file.Close();
        }
    }




    /// <summary>
    /// Pairs with clashS8Load, which fills ClashConstants.clashKOTeams.
    /// </summary>
    public static void clashS8Save(System.Collections.ArrayList clashSuper8Teams)
    {
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(Application.persistentDataPath + "/clashSuper8TeamInfo.dat");

        bf.Serialize(file, clashSuper8Teams);
        file.Close();
    }

    public static void clashS8Load()
    {
        if (File.Exists(Application.persistentDataPath + "/clashSuper8TeamInfo.dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = File.Open(Application.persistentDataPath + "/clashSuper8TeamInfo.dat", FileMode.Open);

            ClashConstants.clashKOTeams = (System.Collections.ArrayList)bf.Deserialize(file);

            file.Close();
        }
    }

    /// <summary>
    /// Read back by clashSFLoad; both use the clashSFTeamInfo.dat file name.
    /// </summary>
    public static void clashS4Save(System.Collections.ArrayList clashSFTeams)
    {
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(Application.persistentDataPath + "/clashSFTeamInfo.dat");

        bf.Serialize(file, clashSFTeams);
        file.Close();
    }

    public static void clashSFLoad()
    {
        if (File.Exists(Application.persistentDataPath + "/clashSFTeamInfo.dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = File.Open(Application.persistentDataPath + "/clashSFTeamInfo.dat", FileMode.Open);

            ClashConstants.clashSFTeams = (System.Collections.ArrayList)bf.Deserialize(file);

            file.Close();
        }
    }



    public static void clashFinalSave(System.Collections.ArrayList clashFinalTeams)
    {
        BinaryFormatter bf = new BinaryFormatter();
        // clashFinalLoad opens this same lower-case name, and on case-sensitive file systems
        // changing the spelling in only one place would make the load find nothing.
        FileStream file = File.Create(Application.persistentDataPath + "/clashfinalTeamInfo.dat");

        bf.Serialize(file, clashFinalTeams);
        file.Close();
    }

    public static void clashFinalLoad()
    {
        if (File.Exists(Application.persistentDataPath + "/clashfinalTeamInfo.dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = File.Open(Application.persistentDataPath + "/clashfinalTeamInfo.dat", FileMode.Open);

            ClashConstants.clashFinalTeams = (System.Collections.ArrayList)bf.Deserialize(file);

            file.Close();
        }
    }

}
