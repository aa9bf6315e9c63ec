/*
 * Checks the store screen: which planes a bank balance offers, what buying the jet does to the
 * saved prefs, and the empty-bank case.
 */
using UnityEngine;
using Xunit;

public class StoreTests : Game
{
    [Fact]
    public void BuyingTheJetSpendsTheBankAndReloadsTheStore()
    {
        PlayerPrefs.SetInt("bank", 350);
        var offered = Play("scene Store", "show");
        Assert.Contains("button prop\nlabel Default Plane for $100\nbutton jet\nlabel Upgrade to Jet for $300\n", offered);
        Assert.DoesNotContain("button commercial", offered);

        var bought = Play("click jet", "show", "prefs");
        // Amounts use the running culture's currency format, so 350 minus the jet's 300 appears as
        // the local form of 50.
        Assert.Contains("box Your Bank Amount: " + 50.ToString("C2") + "\nlabel Hit Back to go to Main Menu\n", bought);
        Assert.Contains("bank 50\nmyPlane 1\n", bought);
        Assert.Contains("scene Start", Play("key Escape", "show"));
    }

    [Fact]
    public void UnderAHundredNoPlaneIsOffered()
    {
        var output = Play("scene Store", "show", "click jet");
        Assert.Contains("box Available Upgrades\nbox Your Bank Amount: " + 0.ToString("C2") + "\nlabel Hit Back to go to Main Menu\n", output);
        Assert.Contains("no button jet", output);
    }
}
