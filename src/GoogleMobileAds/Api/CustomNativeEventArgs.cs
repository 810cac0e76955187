#if ((UNITY_ANDROID && !UNITY_2019_3_0 && !UNITY_2019_4_OR_NEWER) || UNITY_IOS || UNITY_EDITOR)
using System;

namespace GoogleMobileAds.Api
{
    public class CustomNativeEventArgs : EventArgs
    {
        public CustomNativeEventArgs() { }

        public CustomNativeTemplateAd nativeAd { get; set; }
    }
}
#endif
