using System;
using System.Collections;
using UnityEngine;

public class CachingLoadExample : MonoBehaviour
{
    public string BundleURL;
    public string AssetName;
    public int version;

    private void Start()
    {
        StartCoroutine(DownloadAndCache());
    }

    private IEnumerator DownloadAndCache()
    {
        // LoadFromCacheOrDownload must not be called until the cache system reports ready.
        while (!Caching.ready)
        {
            yield return null;
        }

        // A cached bundle is reused only when the version matches, so raising version forces a
        // fresh download.
        using (var www = WWW.LoadFromCacheOrDownload(BundleURL, version))
        {
            yield return www;
            if (www.error != null)
                throw new Exception("WWW download had an error:" + www.error);
            AssetBundle bundle = www.assetBundle;
            // An empty AssetName instantiates the bundle's main asset instead of a named one.
            if (AssetName == string.Empty)
                Instantiate(bundle.mainAsset);
            else
                Instantiate(bundle.Load(AssetName));

            // Unload the AssetBundles compressed contents to conserve memory
            bundle.Unload(false);
        } // memory is freed from the web stream (www.Dispose() gets called implicitly)
    }
}
