/*
 * Saves a player ArrayList to one binary file in the app's persistent data folder and reads it
 * back into ManagerConstants.teamPlayerList. Loading goes through a nested binder that admits only
 * types from TeamManagement's assembly and a short list of core runtime types, throwing otherwise.
 */
using UnityEngine;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections;

public class PlayerListStorage : MonoBehaviour {

    void Start()
    {
       
    }

    void Update () {

    }


    public static void plistSave(ArrayList playerList)
    {
        BinaryFormatter bf = new BinaryFormatter();
        // File.Create overwrites any earlier save, so only the latest list is kept.
        FileStream file = File.Create(Application.persistentDataPath + "/PlayerListInfo1.dat");
        bf.Serialize(file, playerList);
        file.Close();
    }

    public static void plistLoad()
    {
        if (File.Exists(Application.persistentDataPath + "/PlayerListInfo1.dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new PlayerListBinder();
            using FileStream file = File.Open(Application.persistentDataPath + "/PlayerListInfo1.dat", FileMode.Open);
            // Replaces the shared list wholesale; a refused type makes the binder throw before
            // this assignment.
            ManagerConstants.teamPlayerList = (ArrayList)bf.Deserialize(file);
            file.Close();
        }
    }

    private sealed class PlayerListBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            // A name that cannot be resolved gives null and ends in the same exception as a
            // refused type.
            Type type = Type.GetType(typeName + ", " + assemblyName);
            if (type != null && IsAllowed(type))
            {
                return type;
            }
            throw new SerializationException("Unexpected type in player list: " + typeName);
        }

        private static bool IsAllowed(Type type)
        {
            // Arrays are judged by element type, so TeamManagement[] passes.
            if (type.IsArray)
            {
                return IsAllowed(type.GetElementType());
            }
            // Every generic argument must pass before the open definition is checked; List<int>
            // passes because List<> is in System.Collections.Generic in the core library.
            if (type.IsGenericType)
            {
                foreach (Type argument in type.GetGenericArguments())
                {
                    if (!IsAllowed(argument))
                    {
                        return false;
                    }
                }
                type = type.GetGenericTypeDefinition();
            }
            // Delegate types are refused even from an allowed assembly.
            if (typeof(Delegate).IsAssignableFrom(type))
            {
                return false;
            }
            if (type.Assembly == typeof(TeamManagement).Assembly)
            {
                return true;
            }
            // Types from any other assembly are refused, including other System assemblies.
            if (type.Assembly != typeof(object).Assembly)
            {
                return false;
            }
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                || type == typeof(DateTime) || type.Namespace == "System.Collections"
                || type.Namespace == "System.Collections.Generic";
        }
    }

}
