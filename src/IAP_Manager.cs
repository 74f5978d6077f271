/*
 * Keeps one persistent purchasing object and reports, through a callback, whether Unity's codeless
 * IAP listener has finished initializing. Awake keeps only the first instance across scene loads
 * and reads the listener's Instance. TryInitializePurchasing answers at once when initialization
 * is already complete. Otherwise it stores the callback, asks the listener to initialize and waits
 * for its initialized event.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

[DefaultExecutionOrder(-500)]
public class IAP_Manager : MonoBehaviour
{
    public static IAP_Manager instance;
    static Action<bool> callBack;
    public static bool initializationComplete
    {
        get
        {
            return CodelessIAPStoreListener.initializationComplete;
        }
    }

    private void Awake()
    {
        if(instance != null)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
        InitializePurchasing();
    }

    private void InitializePurchasing()
    {
        CodelessIAPStoreListener lis = CodelessIAPStoreListener.Instance;
    }

    public static void TryInitializePurchasing(Action<bool> _callBack)
    {
        if(initializationComplete)
        {
            _callBack.Invoke(true);
            return;
        }
        // Only one waiting callback is held, so a second call made before the event fires replaces
        // the first.
        callBack = _callBack;
        CodelessIAPStoreListener.InitializePurchasing();
        // Removing the handler before adding it keeps it attached once across repeated calls.
        CodelessIAPStoreListener.Instance.onInitializedEvent -= Instance_onInitializedEvent;
        CodelessIAPStoreListener.Instance.onInitializedEvent += Instance_onInitializedEvent;
    }

    private static void Instance_onInitializedEvent(bool success)
    {
        CodelessIAPStoreListener.Instance.onInitializedEvent -= Instance_onInitializedEvent;
        callBack.Invoke(success);
    }
}
