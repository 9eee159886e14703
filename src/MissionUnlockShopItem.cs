/*
 * Sells a mission as a shop item: its price is missionValue times 5000, and buying it forces that
 * mission to finish, both looked up by varName.
 */
using System;
using UnityEngine;

[Serializable]
public class MissionUnlockShopItem : BuyableShopItem
{
    public MissionUnlockShopItem(string varNameIn,
                        string idIn      = "MissionUnlockShopItem"):
        base(idIn      : idIn,
             varNameIn : varNameIn)
    {
    }

    public override int GetPrice()
    {
        var mission = MissionManager.Instance.GetMissionByVarName(varName);
        if (mission == null)
        {
            // No matching mission gives a zero price.
            return 0;
        }
        // For example, missionValue 3 costs 15000.
        return mission.missionValue * 5000;
    }

    protected override void _PostBuy()
    {
        base._PostBuy();
        // Runs after the base post-buy step, and a missing mission is skipped.
        var mission = MissionManager.Instance.GetMissionByVarName(varName);
        if (mission != null)
        {
            MissionManager.Instance.ForceFinishMission(mission);
        }
    }
}
