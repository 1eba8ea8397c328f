/*
 * Read side of a loaded custom template ad: template id, asset names, and text or image bytes
 * looked up by key, plus click and impression reporting.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Common
{
    public interface ICustomNativeTemplateClient
    {
        String GetTemplateId();

        byte[] GetImageByteArray(String key);

        List<string> GetAvailableAssetNames();

        String GetText(String key);

        void PerformClick(string assetName);

        void RecordImpression();
    }
}
