/*
 * Global name-to-value store holding coins, mission finished flags and option flags.
 */
using System.Collections.Generic;

public class VarManager
{
    private Dictionary<string, object> _vars = new();

    public bool HasVar(string varName)
    {
        return _vars.ContainsKey(varName);
    }

    public T GetVar<T>(string varName)
    {
        // An unset name gives default, i.e. false or 0. A stored value of another type throws
        // InvalidCastException.
        return HasVar(varName) ? (T)_vars[varName] : default;
    }

    public void SetVar<T>(string varName, T value)
    {
        _vars[varName] = value;
    }
}
