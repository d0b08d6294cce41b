// Stand-in for the Google Mobile Ads plug-in: no ad service is here. An interstitial is loaded as
// soon as it is requested, and showing it writes to the engine's log and unloads it.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            EngineHost.Log("ad: interstitial " + adUnitId + " requested and loaded");
        }

        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            EngineHost.Log("ad: interstitial " + adUnitId + " shown");
        }

        public void Destroy() { loaded = false; }
    }
}

// The scripts also name these two namespaces of the plug-in, but use nothing in them.
namespace GoogleMobileAds { internal class Namespace { } }
namespace GoogleMobileAds.Common { internal class Namespace { } }
