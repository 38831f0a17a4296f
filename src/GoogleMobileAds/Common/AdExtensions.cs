using System;
using System.Collections.Generic;
using System.Linq;

namespace GoogleMobileAds.Common
{
    using Api;
    using UnityEngine;

    /// <summary>
    /// Holds settings that apply to the whole app; none of these members refers to a single ad or
    /// request.
    /// </summary>
    public interface IMobileAdsClient
    {
        void Initialize(string appId);

        // Set the global app volume. 1.0f is max and 0.0f is silent.
        void SetApplicationVolume(float volume);

        // Apps can mute or un-mute all audio.
        void SetApplicationMuted(bool muted);

        // iOS specific setting.
        void SetiOSAppPauseOnBackground(bool pause);
    }

    // Interface for loading instances of NativeTemplateAds.
    public interface IAdLoaderClient
    {
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        /// <summary>
        /// Returns nothing. The result arrives through the two events above: one for a failure, one
        /// for a loaded custom template ad.
        /// </summary>
        void LoadAd(AdRequest request);
    }

    /// <summary>
    /// Wrapper for Custom Native Template ad formats. These ads have different sets of assets based
    /// on the their type.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Returns the name of the ad template that is rendering this ad.
        /// </summary>
        string GetTemplateId();

        /**
         * Returns a byte array imagevalue when you pass the name of the update, such as 
         * "MainImage". 
         *
         * A list of valid asset names is available from GetAvailableAssetNames().
         *
         * @return {byte[]} The a byte array used to create a img for the given key.
         */
        byte[] GetImageByteArray(string key);

        /** Returns a list of available assets, such as MainImage or Headline */
        List<string> GetAvailableAssetNames();

        /** Returns the text value, if any, for a given asset name. */
        /// <param name="key">The name of the asset you want to retrieve.</param>
        /// <returns>The string value for this asset or null if asset not found.</returns>
        string GetText(string key);

        /// <summary>
        /// Call this method from your rendering code when the ad has been clicked.
        /// </summary>
        void PerformClick(string assetName);

        /// <summary>
        /// Call this method from your rendering code when the ad has been displayed on the screen.
        /// </summary>
        void RecordImpression();
    }
}
