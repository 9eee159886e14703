/*
 * Fills the NameLabel child with the localized text looked up by the mission's var name.
 */
using UnityEngine;

public class MissionRenderer : MonoBehaviour
{
    public void Init(ActiveMission activeMission)
    {
        // Throws if there is no direct NameLabel child.
        UILabel nameLabel = WBTools.FindChildByName(gameObject, "NameLabel").GetComponent<UILabel>();
        nameLabel.text = Singleton<LanguageManager>.Instance.GetById(activeMission.varName);
    }
}
