/*
 * Gathers color pickers, from the scene or the inspector array, sorts them by drawOrder from
 * highest to lowest, and flags each with useExternalDrawer. It then calls _DrawGUI on each one in
 * that order on every OnGUI pass.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class DrawGUIOrderColorPicker : MonoBehaviour
{
    public ColorPicker[] colorPicker;
    public bool loadFromScene = true;
    List<ColorPicker> mColorPickerList;

    void Start()
    {
        if (loadFromScene)
        {
            colorPicker = FindObjectsOfType<ColorPicker>();
        }

        mColorPickerList = new List<ColorPicker>();
        mColorPickerList.AddRange(colorPicker);
        mColorPickerList = mColorPickerList.OrderBy(item => item.drawOrder).ToList();
        // Reversing the ascending sort puts the highest drawOrder first, so it is drawn first and
        // lower ones are drawn over it; orders 1, 3, 2 draw as 3, 2, 1.
        mColorPickerList.Reverse();
        mColorPickerList.CopyTo(colorPicker);

        foreach (ColorPicker item in mColorPickerList)
        {
            item.useExternalDrawer = true;
        }
    }

    void OnGUI()
    {
        foreach (ColorPicker item in mColorPickerList)
        {
            item._DrawGUI();
        }
    }
}
