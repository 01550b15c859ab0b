namespace GoogleMobileAds.iOS
{
    // Holds a list of native ad types.
    public struct NativeAdTypes
    {
        // A format for native ads that are built from assets provided by advertisers themselves.
        public bool CustomTemplateAd;

        // A native ad format used to display app install ads.
        public bool AppInstallAd;

        // A native ad format used to display content ads.
        public bool ContentAd;
    }
}
