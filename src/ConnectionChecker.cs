/*
 * Decides whether the device is online. It checks cheap reachability flags first and makes network
 * requests to one fixed URL only when none of those flags reports a connection.
 */
using System.IO;
using System.Net;
using UnityEngine;

public class ConnectionChecker
{
    public static bool overrideResponse = true;
    public static bool alwaysTRue = true;

    static string URL = "http://www.google.com";

    public static bool isConnectedToInternet()
    {
        if (iPhoneSettings.internetReachability == iPhoneNetworkReachability.ReachableViaWiFiNetwork)
            return true;
        if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
            return true;
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
            return true;

        // Each probe returns false on any exception, so an offline device costs two failed
        // requests before false is returned.
        if (hasConnection())
            return true;
        if (checkConnectionResponse(URL))
            return true;

        return false;
    }

    static bool checkConnectionResponse(string url)
    {
        try
        {
            var webRequest = (HttpWebRequest)WebRequest.Create(URL);
            // Timeout is in milliseconds, so the request gives up after one second; only a 200 OK
            // counts as connected.
            webRequest.Timeout = 1000;
            webRequest.Credentials = CredentialCache.DefaultNetworkCredentials;
            using (HttpWebResponse response = (HttpWebResponse)webRequest.GetResponse())
            {
                if (response.StatusCode == HttpStatusCode.OK)
                    return true;

                return false;
            }
        }
        catch
        {
            return false;
        }
    }

    static bool hasConnection()
    {
        try
        {
            // Succeeds if a stream to the URL can be opened. Nothing is read, and both objects are
            // disposed at once.
            using (var client = new System.Net.WebClient())
            using (var stream = client.OpenRead(URL))
            {
            }
        }
        catch
        {
            return false;
        }
        return true;
    }
}
