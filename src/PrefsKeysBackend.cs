/*
 * Names the stored keys for backend settings and wraps SimpleCrypt int and string reads and
 * writes: bundle download state, more-games links, bundle URLs and source choices. Many keys end
 * with the app version from PrefsKeysMain. A value saved under one version is therefore not found
 * after the version changes, and the getter's default is returned. Booleans are stored as 1 or 0.
 * Getters return a fixed or caller-given default when nothing has been saved.
 */
using UnityEngine;

public static class PrefsKeysBackend {

    const string bundlesDownloadedBase = "bundlesDownloaded_v_";

    const string prefix = "analyticsback_";
    //FB/Twitter PAGE URLS
    const string TWITTER_PAGE = "twitter";
    const string FACEBOOK_PAGE = "fb";


    const string OTHER_GAMES_LINK = "otherGames";
    const string OTHER_GAMES_LINK_GP = "otherGamesGP";

    const string bundleDownloadedPrefix = "bundle_downloaded_url_";
    const string bundleDownloadedVersionPrefix = "bundle_downloaded_version_";

    const string bundleDownloadUrlForVersion = "bundle_download_url_v";

    const string bundle_urlSource = "bundle_urlSource";
    const string bundle_primary = "bundle_primary";
    const string bundle_max_source_count = "bundle_max_source_count";


    public static bool getBundlesDownloadedForCurrentVersion(){
        return getBundlesDownloadedForVersion(PrefsKeysMain.getCurrentVersion(1000));
    }

    public static void setBundlesDownloadedForCurrentVersion(bool val){
        setBundlesDownloadedForVersion(val, PrefsKeysMain.getCurrentVersion(1000));
    }

    public static bool getBundlesDownloadedForVersion(int version){
        // Only a stored 1 counts as true. A missing key reads as 0, which is false.
        if(SimpleCrypt.GetInt(bundlesDownloadedBase+version, 0)==1)return true;
        return false;
    }

    public static void setBundlesDownloadedForVersion(bool val, int version){
        int t = 0;
        // A false value is written as 0, so it reads back the same as never set.
        if (val) t = 1;

        SimpleCrypt.SetInt(bundlesDownloadedBase+version,t);
    }

    public static string getAndroidMoreGamesLink(string defaultLink){
        // The key is "analyticsback_otherGamesGP". The caller's default is returned until a link
        // has been saved.
        return SimpleCrypt.GetString(prefix+OTHER_GAMES_LINK_GP, defaultLink);
    }

    public static void setAndroidMoreGamesLink(string url){
        SimpleCrypt.SetString(prefix + OTHER_GAMES_LINK_GP, url);
    }

    public static string getIOSMoreGamesLink(string defaultLink){
        return SimpleCrypt.GetString(prefix + OTHER_GAMES_LINK, defaultLink);
    }

    public static void setIOSMoreGamesLink(string url){
        SimpleCrypt.SetString(prefix + OTHER_GAMES_LINK, url);
    }

    public static string getDownloadedBundleUrl(string bundleName){
        // The key is prefix, bundle name and version joined without separators. Bundle "x" at
        // version 1000 gives "bundle_downloaded_url_x1000".
        return SimpleCrypt.GetString(bundleDownloadedPrefix + bundleName+PrefsKeysMain.getCurrentVersion(1000), string.Empty);
    }

    public static void setDownloadedBundleUrl(string bundleName, string url){
        SimpleCrypt.SetString(bundleDownloadedPrefix+bundleName+PrefsKeysMain.getCurrentVersion(1000), url);
    }

    public static int getDownloadedBundleVersion(string bundleName){
        // Returns -100 when no version has been saved for this bundle under the current app
        // version.
        return SimpleCrypt.GetInt(bundleDownloadedVersionPrefix + bundleName+PrefsKeysMain.getCurrentVersion(1000), -100);
    }

    public static void setDownloadedBundleVersion(string bundleName, int ver){
        SimpleCrypt.SetInt(bundleDownloadedVersionPrefix + bundleName+PrefsKeysMain.getCurrentVersion(1000), ver);
    }

    public static void setBundleDownloadUrl(string url){
        SimpleCrypt.SetString(bundleDownloadUrlForVersion+PrefsKeysMain.getCurrentVersion(1000), url);
    }

    public static string getBundleDownloadUrl(){
        return SimpleCrypt.GetString(bundleDownloadUrlForVersion + PrefsKeysMain.getCurrentVersion(1000), string.Empty);
    }
	
	
    public static void setBundleUrlSource(int number, int version, string url)
    {
        // The version comes before the slot number, with no separator. Version 1000, slot 2 gives
        // "bundle_urlSource10002".
        SimpleCrypt.SetString(bundle_urlSource+version+number, url);
    }

    public static string getBundleUrlSource(int number, int version,string defaultUrl)
    {        
        return SimpleCrypt.GetString(bundle_urlSource + version + number, defaultUrl);
    }


    public static void setBundleMaxSources(int cnt, int version)
    {
        SimpleCrypt.SetInt(bundle_max_source_count + version, cnt);
    }

    public static int getBundleMaxSources(int version)
    {
        // Returns 0 when unsaved. BrainCloudStats relies on this value because it passes no
        // default of its own.
        return SimpleCrypt.GetInt(bundle_max_source_count + version, 0);
    }


    public static void setBundlePrimarySource(int cnt, int version)
    {
        SimpleCrypt.SetInt(bundle_primary + version, cnt);
    }

    public static int getBundlePrimarySource(int version)
    {
        return SimpleCrypt.GetInt(bundle_primary + version, 0);
    }
}
