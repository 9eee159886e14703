/*
 * Keeps a fixed list of missions and finds them by var name. Finishing a mission sets its var to
 * true in VarManager.
 */
using System.Collections.Generic;

public class MissionManager : Singleton<MissionManager>
{
    private List<Mission> _missions = new()
    {
        new Mission { varName = "mission_first_spell", missionValue = 1 },
        new Mission { varName = "mission_brew_potion", missionValue = 3 }
    };

    public Mission GetMissionByVarName(string varName)
    {
        // List.Find gives null when nothing matches, for example "no_such_mission".
        return _missions.Find(mission => mission.varName == varName);
    }

    public void ForceFinishMission(Mission mission)
    {
        // A null mission throws here.
        Singleton<VarManager>.Instance.SetVar<bool>(mission.varName, true);
    }
}
