/*
 * Helpers to fetch a direct child by name and to give every label under a root the LanguageManager
 * font.
 */
using UnityEngine;

public static class WBTools
{
    public static GameObject FindChildByName(GameObject parent, string name)
    {
        // Throws NullReferenceException when no child matches, because Find returns null.
        return parent.transform.Find(name).gameObject;
    }

    public static void AddFontChanger(GameObject root)
    {
        foreach (UILabel label in root.GetComponentsInChildren<UILabel>(true))
        {
            label.trueTypeFont = Singleton<LanguageManager>.Instance.font;
        }
    }
}
