/*
 * Loader contract: LoadAd takes an AdRequest, and results come back through either the failure
 * event or the custom-template-loaded event.
 */
using System;
using UnityEngine;

namespace GoogleMobileAds.Common
{
    public interface IAdLoaderClient
    {
        event EventHandler<Api.AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<Api.CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        void LoadAd(Api.AdRequest request);
    }
}
