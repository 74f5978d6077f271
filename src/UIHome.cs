using UnityEngine;
using UnityEngine.UI;

public class UIHome : MonoBehaviour
{
    public static UIHome instance;
    public Button buttonUpgrade;

    void Awake()
    {
        instance = this;
    }
}
