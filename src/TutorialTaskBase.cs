using System;
using UnityEngine;

/// <summary>
/// A step of the tutorial; whoever places it sets callBack to hear when it is done.
/// </summary>
public class TutorialTaskBase : MonoBehaviour
{
    public Action callBack;

    protected virtual void Start()
    {
    }

    protected void CallBackAndDestroy()
    {
        if (callBack != null)
            callBack();
        Destroy(gameObject);
    }
}
