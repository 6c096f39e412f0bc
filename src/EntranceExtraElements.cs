/*
 * Holds an inspector-set array of extra scene objects and adds no behaviour of its own.
 */
using UnityEngine;

public class EntranceExtraElements : MonoBehaviour {

    public GameObject[] extraElements;
}
