/*
 * Tutorial click step whose target is the main menu's shop button.
 */
using UnityEngine;
using UnityEngine.UI;

public class Task_Click_Shop : TutorialClickButton
{
    public override Button button
    {
        get
        {
            return UIMetaGame.instance.buttonShop;
        }
    }
}
