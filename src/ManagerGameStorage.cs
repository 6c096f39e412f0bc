/*
 * Holds public health and experience values plus a static storage field.
 */
using UnityEngine;

public class ManagerGameStorage : MonoBehaviour {

    public static ManagerGameStorage storage;
    public float health;
    public float experience;

    public void Awake()
    {
   }
}
