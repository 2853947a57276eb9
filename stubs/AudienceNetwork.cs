// Stand-in for Audience Network (AudienceNetwork), an ad service that is not rebuilt: every ad load
// fills, and showing an ad writes a line to the console and uses it up. Its Android bridge asks a
// device for its screen; no device is here, so the bridge describes one fixed screen.
using System;

namespace AudienceNetwork
{
    public class InterstitialAd
    {
        private readonly string placementId;
        private bool loaded;

        public InterstitialAd(string placementId) { this.placementId = placementId; }

        public void LoadAd() { loaded = true; }

        public bool IsValid() { return loaded; }

        public void Show()
        {
            Console.WriteLine("Audience Network: interstitial " + placementId + " shown");
            loaded = false;
        }
    }
}

namespace AudienceNetwork.Utility
{
    internal interface IAdUtilityBridge
    {
        double deviceWidth();
        double deviceHeight();
        double width();
        double height();
        double convert(double deviceSize);
        void prepare();
    }

    /// <summary>A screen of 1920 × 1080 pixels at density 3, that is 640 × 360 points.</summary>
    internal class AdUtilityBridgeAndroid : AdUtilityBridge
    {
        private const double density = 3;

        public override double deviceWidth() { return 1920; }

        public override double deviceHeight() { return 1080; }

        public override double width() { return deviceWidth() / density; }

        public override double height() { return deviceHeight() / density; }

        public override double convert(double deviceSize) { return density; }
    }
}
