using System.Collections.Generic;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// The assets of one custom template ad are looked up by name. Images come back as raw bytes.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        string GetTemplateId();

        byte[] GetImageByteArray(string key);

        List<string> GetAvailableAssetNames();

        string GetText(string key);

        // Simulates a user's click on the asset with the given key.
        void PerformClick(string assetName);

        void RecordImpression();
    }
}
