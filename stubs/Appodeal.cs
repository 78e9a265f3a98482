// Stand-in for the ad SDK: it shows nothing and asks no server. It prints what it is asked to
// show or hide and answers the registered listeners as a device would.
namespace AppodealAds.Unity.Api
{
    using AppodealAds.Unity.Common;

    public static class Appodeal
    {
        public const int INTERSTITIAL = 1;
        public const int SKIPPABLE_VIDEO = 2;
        public const int BANNER = 4;
        public const int BANNER_BOTTOM = 8;
        public const int REWARDED_VIDEO = 128;

        static int initialized;
        static IBannerAdListener bannerListener;
        static IInterstitialAdListener interstitialListener;

        internal static void Reset()
        {
            initialized = 0;
            bannerListener = null;
            interstitialListener = null;
        }

        // Both permissions are granted (0).
        public static void requestAndroidMPermissions(IPermissionGrantedListener listener)
        {
            listener.writeExternalStorageResponse(0);
            listener.accessCoarseLocationResponse(0);
        }

        public static void setLogging(bool logging) { }
        public static void setTesting(bool testing) { }

        public static void initialize(string appKey, int adTypes) => initialized |= adTypes;

        /// <summary>
        /// Any type that has been initialized counts as loaded at once; the real SDK says so only
        /// after fetching an ad.
        /// </summary>
        public static bool isLoaded(int adTypes) => (initialized & adTypes) != 0;

        public static void setBannerCallbacks(IBannerAdListener listener) => bannerListener = listener;
        public static void setInterstitialCallbacks(IInterstitialAdListener listener) => interstitialListener = listener;

        public static void show(int adTypes)
        {
            UnityEngine.Engine.Out.WriteLine("[ad] show " + Describe(adTypes));
            if ((adTypes & (BANNER | BANNER_BOTTOM)) != 0) bannerListener?.onBannerShown();
            if ((adTypes & INTERSTITIAL) != 0)
            {
                // Here the interstitial closes as soon as it is shown; on a device, closed comes
                // only when the user dismisses the ad.
                interstitialListener?.onInterstitialShown();
                interstitialListener?.onInterstitialClosed();
            }
        }

        public static void hide(int adTypes) => UnityEngine.Engine.Out.WriteLine("[ad] hide " + Describe(adTypes));

        static string Describe(int t) =>
            (t & BANNER_BOTTOM) != 0 ? "bottom banner" : (t & BANNER) != 0 ? "banner" :
            (t & INTERSTITIAL) != 0 ? "interstitial" : "video " + t;
    }
}

namespace AppodealAds.Unity.Common
{
    public interface IBannerAdListener
    {
        void onBannerShown();
    }

    public interface IInterstitialAdListener
    {
        void onInterstitialShown();
        void onInterstitialClosed();
    }

    public interface IPermissionGrantedListener
    {
        void writeExternalStorageResponse(int result);
        void accessCoarseLocationResponse(int result);
    }

    public interface INonSkippableVideoAdListener { }
    public interface IRewardedVideoAdListener { }
    public interface ISkippableVideoAdListener { }
}
