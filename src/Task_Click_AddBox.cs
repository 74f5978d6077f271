/*
 * Tutorial click step whose target is the factory's buy-box button.
 */
using UnityEngine;
using UnityEngine.UI;

public class Task_Click_AddBox : TutorialClickButton
{
    public override Button button
    {
        get
        {
            return FactoryUI.instance.buttonBuyBox;
        }
    }
}
