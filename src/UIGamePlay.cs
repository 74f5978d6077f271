using UnityEngine;
using UnityEngine.UI;

public class UIGamePlay : MonoBehaviour
{
    public static UIGamePlay instance;
    public Button pauseButton;

    void Awake()
    {
        instance = this;
    }
}
