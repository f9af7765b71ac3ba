// Stand-in for the Google Mobile Ads plug-in (not the plug-in): the types src/GoogleMobileAds
// names, and the ad button's onClick, which shows no ad and only counts the requests.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest { }

    public class AdSize { }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }
}

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    internal static int requests;

    public static void onClick() { requests++; }
}
