// Stand-in for the AdMob ad service, which cannot be had here: an interstitial ad that only says
// when it is shown and destroyed.
using UnityEngine;

namespace admob
{
    public class Interstitial
    {
        public void Show() => Debug.Log("AdMob: interstitial shown");

        public void Destroy() => Debug.Log("AdMob: interstitial destroyed");
    }
}
