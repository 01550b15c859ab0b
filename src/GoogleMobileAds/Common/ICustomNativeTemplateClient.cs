#region

using System.Collections.Generic;
using GoogleMobileAds.Api;

#endregion

namespace GoogleMobileAds.Common
{
    // This interface's client wraps the user-provided CustomNativeAd's methods. It is dependent
    // upon the platform's implementation of a custom native JavaScript-based ad; an implementation
    // of this class represents that native JavaScript code in the Unity layer.
    internal interface ICustomNativeTemplateClient
    {
        // Returns the ID of the particular native template associated with this ad, e.g. for DFP
        // users this would be the template ID displayed in the corresponding line item's creative.
        string GetTemplateId();

        // Returns the image asset identified by a particular key in memory as a byte array.
        byte[] GetImageByteArray(string key);

        // Returns the list of all keys for all assets available to this native ad.
        List<string> GetAvailableAssetNames();

        // Returns the text asset identified by a particular key in memory.
        string GetText(string key);

        // Performs a click event on the asset identified by the passsed in key.
        void PerformClick(string assetName);

        // Records a single impression, as defined by the platforms, of the ad in the ad network
        // SDK.
        void RecordImpression();
    }
}
