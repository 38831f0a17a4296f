// Stand-in for Google's mobile ads plug-in, which no registry serves: the types that its files in
// src/GoogleMobileAds name and nothing holds, and a banner view that prints when it is shown and
// when it is hidden. No network, no ad.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class BannerView
    {
        readonly AdPosition position;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.position = position;
        }

        // A loaded banner shows at once.
        public void LoadAd(AdRequest request)
        {
            Console.WriteLine("[ad] banner shown at " + position);
        }

        public void Hide()
        {
            Console.WriteLine("[ad] banner hidden");
        }
    }
}
