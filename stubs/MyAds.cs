// Stand-in for the ad service that shows the game's interstitials: ads are not to be had here, so
// it keeps whether one interstitial is ready and prints what it would show.
using System;
using UnityEngine;

public class MyAds : MonoBehaviour
{
    bool interstitialReady;

    private static MyAds instance;
    public static MyAds Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(MyAds)) as MyAds;
            }
            return instance;
        }
    }

    public void loadAdmobInterstitial()
    {
        interstitialReady = true;
        Console.WriteLine("[ad] interstitial loaded");
    }

    public void showAdmobInterstitial()
    {
        Console.WriteLine(interstitialReady ? "[ad] interstitial shown" : "[ad] no interstitial ready");
        interstitialReady = false;
    }
}
