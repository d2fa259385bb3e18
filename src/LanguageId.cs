using UnityEngine;

/// <summary>
/// Marks a label whose text is the localised string of key. UIBase fills it on init.
/// </summary>
public class LanguageId : MonoBehaviour {
    public string key;
}
