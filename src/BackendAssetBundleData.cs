/*
 * Holds speed-test settings and a URL list for asset bundle downloads.
 */
using UnityEngine;
using System.Collections.Generic;

public class BackendAssetBundleData : MonoBehaviour {

    //Info
    
    public bool isTestingDownloadSpeed = false;
    public string downloadSpeedTestName = string.Empty;

    public List<string> urls;
}
