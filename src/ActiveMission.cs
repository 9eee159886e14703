/// <summary>
/// Pairs a mission's variable name with an id; MissionRenderer reads only varName.
/// </summary>
public class ActiveMission
{
    public string varName;
    public string id;

    public ActiveMission(string varNameIn, string idIn)
    {
        varName = varNameIn;
        id = idIn;
    }
}
