/*
 * Tutorial step for the factory upgrade button. It replaces all the button's listeners with one
 * that clears them again, runs the tutorial upgrade, calls RestoreButtonUpgade and finishes.
 */
using UnityEngine;
using UnityEngine.UI;

public class Task_Click_UpFactory : TutorialClickButton
{
    public override Button button
    {
        get
        {
            return FactoryUI.instance.buttonUpgrade;
        }
    }

    protected override void Start()
    {
        base.Start();
        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(() =>
        {
            button.onClick.RemoveAllListeners();
            FactoryUI.instance.OnClickButtonUpgradeForTutorial();
            FactoryUI.instance.RestoreButtonUpgade();
            CallBackAndDestroy();
        });
    }
}
