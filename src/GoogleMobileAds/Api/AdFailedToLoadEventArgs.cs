#if UNITY_ANDROID || UNITY_IOS || UNITY_EDITOR
using System;

namespace GoogleMobileAds.Api
{
    public class AdFailedToLoadEventArgs : EventArgs
    {
        public AdFailedToLoadEventArgs() { }

        public string Message { get; set; }
    }
}
#endif
