/*
 * Tutorial step for the factory's sell-bottles button that also moves the camera to normalized
 * position 1 and, when it exists, moves the girl window to the camera.
 */
using UnityEngine;
using UnityEngine.UI;

public class Task_Click_SellBottles : TutorialClickButton
{
    public override Button button
    {
        get
        {
            return FactoryUI.instance.buttonSellBottels;
        }
    }

    protected override void Start()
    {
        base.Start();
        CameraController.instance.SetPosNormalized(1.0f);
        UIWindowGirlTalk ui = FindObjectOfType<UIWindowGirlTalk>();
        if (ui != null) ui.MoveToCam();
    }
}
