/*
 * Checks connectivity by requesting a web page in a coroutine run on the registered instance. The
 * callback gets true when any bytes arrived and false when none did. CheckInternet needs Awake to
 * have set instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[DefaultExecutionOrder(-999)]
public class InternetTools : MonoBehaviour
{
    public static InternetTools instance;
    void Awake()
    {
        instance = this;
    }

    static IEnumerator AsyncCheckInternet(Action<bool> callBack)
    {
        using WWW www = new WWW("http://google.com");
        yield return www;
        if(www.bytesDownloaded == 0)
        {
            callBack.Invoke(false);
            yield break;
        }
        callBack.Invoke(true);
    }

    public static void CheckInternet(Action<bool> callBack)
    {
        instance.StartCoroutine(AsyncCheckInternet(callBack));
    }
}
