// Stand-in for the Vungle ads SDK. An ad service is not rebuilt: it answers on a later frame, as
// the SDK does. init makes each placement it was given playable; playAd starts the ad and
// finishes it as a completed view.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AdFinishedEventArgs
{
    public bool WasCallToActionClicked;
    public bool IsCompletedView;
}

public static class Vungle
{
    static readonly HashSet<string> playable = new HashSet<string>();
    public static event Action onInitializeEvent;
    public static event Action<string, bool> adPlayableEvent;
    public static event Action<string> onAdStartedEvent;
    public static event Action<string, AdFinishedEventArgs> onAdFinishedEvent;

    public static void init(string appId, string[] placements)
    {
        Host.later.Add(() =>
        {
            onInitializeEvent?.Invoke();
            foreach (string placement in placements)
            {
                playable.Add(placement);
                adPlayableEvent?.Invoke(placement, true);
            }
        });
    }

    public static bool isAdvertAvailable(string placement) => playable.Contains(placement);

    public static void playAd(string placement)
    {
        Host.later.Add(() =>
        {
            onAdStartedEvent?.Invoke(placement);
            onAdFinishedEvent?.Invoke(placement, new AdFinishedEventArgs { IsCompletedView = true });
        });
    }

    internal static void Reset()
    {
        playable.Clear();
        onInitializeEvent = null;
        adPlayableEvent = null;
        onAdStartedEvent = null;
        onAdFinishedEvent = null;
    }
}
