/*
 * Wraps the Vungle ad SDK for a single interstitial placement. Start registers the instance,
 * initializes the SDK with the app and placement IDs, and subscribes to its events.
 * RequestInterstitiaAD stores one callback and answers at once with Loaded or FailedToLoad. The
 * SDK's playable, started and finished events later report Loaded or FailedToLoad, Opened and
 * Closed to that same callback. ShowInterstitialAD plays the placement.
 */
using System;
using UnityEngine;

public class MyGoogleMobileAds : MonoBehaviour
{
    public static MyGoogleMobileAds instance;
    /// <summary>
    /// Each RequestInterstitiaAD call replaces this, and every SDK event reports to the latest one.
    /// </summary>
    Action<ADSCallBack> callBack;
    public static bool isShowADNow = false;

    private const string CurrencyZoneID = "";


    private string androidAppId
    {
        get
        {
            return "YOUR_VUNGLE_ANDROID_APP_ID";
        }
    }
    private string iosAppId
    {
        get
        {
            return "YOUR_VUNGLE_IOS_APP_ID";
        }
    }
    /// <summary>
    /// Resolves to the Android ID on every platform, as does adUnitId below.
    /// </summary>
    private string appId
    {
        get
        {
            return androidAppId;
        }
    }

    private string androidAdUnitId
    {
        get
        {
            return "YOUR_VUNGLE_ANDROID_PLACEMENT_ID";
        }
    }
    private string iosAdUnitId
    {
        get
        {
            return "YOUR_VUNGLE_IOS_PLACEMENT_ID";
        }
    }
    private string adUnitId
    {
        get
        {
            return androidAdUnitId;
        }
    }

    void Awake()
    {
    }


    void Start()
    {
        // instance is assigned in Start rather than Awake, so code reading it during Awake does
        // not yet see this object.
        instance = this;
        ConfigureAds();

        Vungle.onAdStartedEvent += OnAdStarted;
        Vungle.onAdFinishedEvent += OnAdFinished;

        Vungle.onInitializeEvent += Vungle_onInitializeEvent;
        Vungle.adPlayableEvent += Vungle_adPlayableEvent;
    }

    /// <summary>
    /// Reports a finished load to the waiting callback, besides the answers of RequestInterstitiaAD.
    /// </summary>
    private void Vungle_adPlayableEvent(string placementID, bool success)
    {
        Debug.Log("Vungle complete load ad with result: " + success.ToString());

        if (callBack != null)
        {
            if (success)
            {
                callBack(ADSCallBack.Loaded);
            }
            else
            {
                callBack(ADSCallBack.FailedToLoad);
            }
        }
    }

    private void Vungle_onInitializeEvent()
    {
        Debug.Log("Vungle success init  ");
    }

    void OnAdStarted(string placementID)
    {
        Debug.Log("Vungle Ad Started - placementID " + placementID);
        if (callBack != null){
            callBack(ADSCallBack.Opened);
        }
    }

    private void OnAdFinished(string placementID, AdFinishedEventArgs args)
    {
        Debug.Log("Vungle Ad finished - placementID " + placementID + ", was call to action clicked:" + args.WasCallToActionClicked + ", is completed view:" + args.IsCompletedView);
        if (callBack != null)
        {
            callBack(ADSCallBack.Closed);
        }
        
    }

    public void RequestInterstitiaAD(Action<ADSCallBack> _callBack)
    {
        this.callBack = _callBack;
        // Availability is checked synchronously, so a placement that is not ready reports
        // FailedToLoad now; a later adPlayableEvent may still report Loaded to the same callback.
        if (Vungle.isAdvertAvailable(adUnitId))
        {
            Debug.Log("Vungle Ad loaded");
            _callBack(ADSCallBack.Loaded);
        }
        else{
            callBack(ADSCallBack.FailedToLoad);
        }

    }

    public void ShowInterstitialAD()
    {
        Debug.Log("**** Vungle Play Ad ****");
        Vungle.playAd(adUnitId);
    }

    void ConfigureAds()
    {
        Debug.Log("Vungle Configure SDK with appid: " + appId + " unit id:" + adUnitId);
        // Only this one placement is registered with the SDK at init.
        string[] ids = new string[] { adUnitId };
        Vungle.init(appId, ids);
    }


}
