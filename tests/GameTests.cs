/*
 * Drives Program.Main with scripted commands through redirected console input and checks chosen
 * output lines. After an open, each command prints five label lines and then a status line. The
 * singletons outlive each test, so Dispose resets the vars the tests touch.
 */
using System;
using System.IO;
using Xunit;

public class GameTests : IDisposable
{
    private static VarManager Vars => Singleton<VarManager>.Instance;

    private static string[] Run(string commands)
    {
        var output = new StringWriter();
        Console.SetIn(new StringReader(commands));
        Console.SetOut(output);
        Program.Main();
        // The final WriteLine leaves an empty last entry, which the buy test expects.
        return output.ToString().Split('\n');
    }

    public void Dispose()
    {
        Vars.SetVar("wa_iap_remove_ads", false);
        Vars.SetVar("mission_brew_potion", false);
        Vars.SetVar("coins", 0);
    }

    [Fact]
    public void WatchedVideoSkipsMissionAfterErrorAndFailsafe()
    {
        // With six lines per command, index 40 is the WatchVideoButton label after "video error".
        // Indexes 52 and 53 follow "wait 3". Index 59 is the status line after the final "video
        // done".
        string[] lines = Run("open mission_brew_potion\npress WatchVideoButton\npress CancelButton\nvideo done\nopen mission_brew_potion\npress WatchVideoButton\nvideo error\npress WatchVideoButton\nwait 3\nvideo done\n");
        Assert.Equal("WatchVideoButton: Watch video", lines[40]);
        Assert.Equal("WatchVideoButton (disabled): No video available", lines[52]);
        Assert.EndsWith("finished: False", lines[53]);
        Assert.Matches("^open: False.*True$", lines[59]);
    }

    [Fact]
    public void RemoveAdsSkipsForFreeAndCancelFinishesNothing()
    {
        Vars.SetVar("wa_iap_remove_ads", true);
        string[] lines = Run("open mission_first_spell\npress CancelButton\nopen mission_brew_potion\npress SkipMissionButton\n");
        // Index 11 is the status after the cancel, and index 23 the status after the free skip.
        Assert.Matches("^open: False.*False$", lines[11]);
        Assert.Matches("^open: False.*True$", lines[23]);
    }

    [Fact]
    public void BuyingPaysPriceAndFinishesMission()
    {
        Vars.SetVar("coins", 19000);
        string[] lines = Run("buy mission_brew_potion\nbuy mission_first_spell\nbuy no_such_mission\n");
        // 19000 coins pay 15000 and leave 4000, which is short of 5000. The unknown mission costs
        // 0, so buying it succeeds.
        Assert.Equal(new[] { "price 15000, bought: True", "price 5000, bought: False", "price 0, bought: True", "" }, lines);
        Assert.Equal(4000, Vars.GetVar<int>("coins"));
        Assert.Equal((true, false, false), (Vars.GetVar<bool>("mission_brew_potion"), Vars.GetVar<bool>("mission_first_spell"), Vars.HasVar("no_such_mission")));
    }
}
