/*
 * A shop item paid for from the "coins" var: Buy checks the subclass's GetPrice against the
 * balance, deducts it, then runs the _PostBuy hook.
 */
using System;

[Serializable]
public abstract class BuyableShopItem
{
    public string id;
    public string varName;

    public BuyableShopItem(string idIn, string varNameIn)
    {
        id = idIn;
        varName = varNameIn;
    }

    public abstract int GetPrice();

    public bool Buy()
    {
        // With 19000 coins and a price of 15000, 4000 is left. An equal balance still buys. On a
        // shortfall nothing changes and false is returned.
        int price = GetPrice();
        int coins = Singleton<VarManager>.Instance.GetVar<int>("coins");
        if (coins < price)
        {
            return false;
        }
        Singleton<VarManager>.Instance.SetVar<int>("coins", coins - price);
        _PostBuy();
        return true;
    }

    protected virtual void _PostBuy()
    {
    }
}
