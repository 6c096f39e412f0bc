/*
 * Lets a color picker set and read a particle system's tint through the _TintColor property of its
 * renderer's material.
 */
using UnityEngine;

public class PSColor : MonoBehaviour
{
    //********* Messages *********//
    void OnSetColor(Color color)
    {		
		GetComponent<ParticleSystem>().GetComponent<Renderer>().material.SetColor("_TintColor", color);
    }

    void OnGetColor(ColorPicker picker)
    {
		picker.NotifyColor(GetComponent<ParticleSystem>().GetComponent<Renderer>().material.GetColor("_TintColor"));
    }
	
	
}
