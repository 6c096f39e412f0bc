/*
 * Answers a color picker's set and get messages for a renderer: set writes the color to the
 * material at the shared index x, and get reports the main material's color.
 */
using UnityEngine;

public class ObjectColor : MonoBehaviour
{

    public static int x = 0;

    //********* Messages *********//
    void OnSetColor(Color color)
    {
        Material[] mats = GetComponent<Renderer>().materials;
        // x is static, so every ObjectColor recolors the same material slot.
        mats[x].color = color;
        GetComponent<Renderer>().materials = mats;
    }

    void OnGetColor(ColorPicker picker)
    {
        picker.NotifyColor(GetComponent<Renderer>().material.color);
    }


}
