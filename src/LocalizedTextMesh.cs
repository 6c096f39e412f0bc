/*
 * Sets the sibling TextMesh's text from Language.Get when the object wakes, using the key set in
 * the inspector; it can also be called again later with another key.
 */
using UnityEngine;

/// <summary>
/// This script will translate the TextMesh to another language
/// The key which you need to set is taken from LocalizedSettings.asset
/// Each TextMesh has to be localized separately, because this method 
/// is not recursive.
/// </summary>
[RequireComponent(typeof(TextMesh))]
public class LocalizedTextMesh : MonoBehaviour
{
    public string keyValue;

    public void Awake()
    {
        LocalizeTextMesh(keyValue);
    }

    /// <summary>
    /// This method gets the string from the languageSheet
    /// and sets it into the correct field.
    /// string keyValue will be taken from the KeyValue
    /// column from LocalizedSettings.asset
    /// </summary>
    public void LocalizeTextMesh(string keyValue)
    {
        // A null key logs which object lacks it and leaves the text unchanged.
        if (keyValue == null)
        {
            Debug.LogError("Please set the KeyValue that should be used for this TextMesh (" + this.name + ")");
            return;
        }

        // RequireComponent keeps a TextMesh on this object, so this lookup finds one.
        TextMesh tMesh = this.gameObject.GetComponent<TextMesh>();
        tMesh.text = Language.Get(keyValue);
    }
}
