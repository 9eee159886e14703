/*
 * Holds the label font and a fixed table of display texts keyed by text id or mission var name.
 */
using System.Collections.Generic;
using UnityEngine;

public class LanguageManager
{
    public Font font = new("English");

    private Dictionary<string, string> _texts = new()
    {
        ["SKIP_MISSION_FREE_DESCRIPTION"] = "Skip this mission for free?",
        ["SKIP_MISSION_VIDEO_AD_DESCRIPTION"] = "Watch a video to skip this mission.",
        ["SKIP_MISSION_VIDEO_AD_BUTTON"] = "Watch video",
        ["SKIP_MISSION_ERROR"] = "No video available",
        ["mission_first_spell"] = "Cast your first spell",
        ["mission_brew_potion"] = "Brew a potion"
    };

    public string GetById(string id)
    {
        // The indexer throws KeyNotFoundException for an unknown id, such as a mission var missing
        // from the table; there is no fallback text.
        return _texts[id];
    }
}
