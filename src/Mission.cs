/// <summary>
/// A mission's var name, which also keys its finished flag in VarManager, plus a numeric value.
/// </summary>
public class Mission
{
    public string varName;
    public int missionValue;
}
