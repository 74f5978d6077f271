/*
 * Tutorial click step whose target is the main menu's casino button.
 */
using UnityEngine;
using UnityEngine.UI;

public class Task_Click_Casino : TutorialClickButton
{
    public override Button button
    {
        get
        {
            return UIMetaGame.instance.buttonToCasino;
        }
    }
}
