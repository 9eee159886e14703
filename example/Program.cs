// Plays the engine's part: runs the popup from commands on standard input.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Parents the new object under parent, so Transform.Find and GetComponentsInChildren on the
    /// popup reach it.
    /// </summary>
    private static GameObject _Add(GameObject parent, string name, params Type[] components)
    {
        var child = new GameObject(name, components);
        child.transform.parent = parent.transform;
        return child;
    }

    /// <summary>
    /// Builds the popup's tree. MissionItem gets a MissionRenderer, the three other items get a
    /// UIButton, and each gets a NameLabel child.
    /// </summary>
    private static GameObject _OpenPopup(string mission)
    {
        Singleton<VarManager>.Instance.SetVar("MISSION_TO_SKIP", mission);
        var popup = new GameObject("SkipMissionPopup");
        _Add(popup, "Wizard", typeof(Animation), typeof(CharacterAnimationController));
        _Add(_Add(popup, "Content"), "DescriptionLabel", typeof(UILabel));
        foreach (string name in new[] { "MissionItem", "CancelButton", "SkipMissionButton", "WatchVideoButton" })
        {
            _Add(_Add(popup, name, name == "MissionItem" ? typeof(MissionRenderer) : typeof(UIButton)), "NameLabel", typeof(UILabel));
        }
        // Added once its children exist. PopupManager fetches it with GetComponent<BasePopup>, so
        // a null there would throw.
        popup.AddComponent<SkipMissionPopup>();
        Singleton<PopupManager>.Instance.OpenPopup(popup);
        return popup;
    }

    public static void Main()
    {
        GameObject popup = null;
        string mission = null, line;
        while ((line = Console.ReadLine()) != null)
        {
            // The appended space means index 1 always exists. "wait 3" gives "3", a bare command
            // gives "", and any later words are ignored.
            string argument = (line + " ").Split(' ')[1];
            // Null when no popup is open or it has no direct child of that name.
            var pressed = popup?.transform.Find(argument)?.gameObject;
            switch (line.Split(' ')[0])
            {
                case "open": popup = _OpenPopup(mission = argument); break;
                // Runs every Invoke due within the span, in time order. Invariant culture makes
                // "0.5" parse the same under any locale.
                case "wait": MonoBehaviour.Advance(float.Parse(argument, CultureInfo.InvariantCulture)); break;
                case "video" when argument == "none": Singleton<RewardedVideoManager>.Instance.videosAvailable = false; break;
                // "done" raises videoCompleted; any other argument raises videoError.
                case "video": Singleton<RewardedVideoManager>.Instance.EndVideo(argument == "done"); break;
                // Only an active child with an enabled UIButton, on an active popup, is clicked,
                // so pressing MissionItem does nothing. OnClick goes to each of that child's
                // components.
                case "press" when pressed?.activeSelf == true && popup.activeSelf && pressed.GetComponent<UIButton>()?.isEnabled == true: pressed.SendMessage("OnClick"); break;
                case "buy": var item = new MissionUnlockShopItem(mission = argument); Console.WriteLine($"price {item.GetPrice()}, bought: {item.Buy()}"); break;
            }
            // Until the first open, a command prints nothing beyond buy's line.
            if (popup == null)
            {
                continue;
            }
            // Labels come depth-first in creation order, inactive ones included, so Content's
            // DescriptionLabel comes first and then the four NameLabels: five lines per command.
            foreach (UILabel label in popup.GetComponentsInChildren<UILabel>(true))
            {
                var owner = label.transform.parent.gameObject;
                Console.WriteLine(owner.name + (owner.activeSelf ? "" : " (hidden)") + (owner.GetComponent<UIButton>()?.isEnabled == false ? " (disabled)" : "") + ": " + label.text);
            }
            // Prints the Wizard's current clip and the mission flag, which reads False while
            // unset.
            Console.WriteLine($"open: {popup.activeSelf}, wizard: {popup.transform.Find("Wizard").GetComponent<Animation>().playing}, {mission} finished: {Singleton<VarManager>.Instance.GetVar<bool>(mission)}");
        }
    }
}
