/*
 * Tutorial click step whose target is the home window's upgrade button.
 */
using UnityEngine;
using UnityEngine.UI;

public class Task_Click_Home : TutorialClickButton
{
    public override Button button
    {
        get
        {
            return UIHome.instance.buttonUpgrade;
        }
    }
}
