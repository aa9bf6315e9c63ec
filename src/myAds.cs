using UnityEngine;
using admob;

/// <summary>
/// Shows an interstitial ad when the final screen starts; FinalScreen destroys it when a button
/// leaves the screen.
/// </summary>
public class myAds : MonoBehaviour
{
    public Interstitial interstitial;

    void Start()
    {
        interstitial = new Interstitial();
        interstitial.Show();
    }
}
