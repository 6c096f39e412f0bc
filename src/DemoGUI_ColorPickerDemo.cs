/*
 * Draws two small twelve-point text labels, one above the other, in the top-right corner on every
 * IMGUI pass.
 */
using UnityEngine;
using UnityEngine.UI;

public class DemoGUI_ColorPickerDemo : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    void OnGUI()
    {
        GUIStyle style = new GUIStyle(GUI.skin.label);
        style.fontSize = 12;

        // Each rectangle starts 180 pixels left of the right edge, so the text stays in the corner
        // at any resolution.
        GUI.Label(new Rect(Screen.width - 180, 10, 180, 80), "Copyright (C) Demo Author", style);
        GUI.Label(new Rect(Screen.width - 180, 30, 180, 80), "Website http://demo-author.example", style);
    }
}
