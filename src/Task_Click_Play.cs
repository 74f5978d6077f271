/*
 * Tutorial step for the play button. Start swaps all of the button's listeners for its own handler
 * and passes the button to StayInteractableOneButton, without calling base.Start. On click it
 * hides the arrow and waits for the girl window's shoot animation plus half a real-time second. It
 * then calls ReInitButtonPlay and OnClickButtonPlay on the menu and finishes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Task_Click_Play : TutorialClickButton
{
    public GameObject arrow;

    public override Button button
    {
        get
        {
            return UIMetaGame.instance.buttonPlay;
        }
    }

    protected override void Start()
    {
        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(OnClickButtonPlay);
        StayInteractableOneButton(button);
    }

    void OnClickButtonPlay()
    {
        button.onClick.RemoveListener(OnClickButtonPlay);
        StartCoroutine(ProgrammWaitAnimEnd());
    }

    System.Collections.IEnumerator ProgrammWaitAnimEnd()
    {
        button.interactable = false;
        arrow.SetActive(false);
        UIWindowGirlTalk windowGirl = FindObjectOfType<UIWindowGirlTalk>();
        yield return StartCoroutine(windowGirl.PlayShoot());
        windowGirl.animGirl.animation.Play("Idle");
        // Uses real time, so the wait ends even when the time scale is zero.
        yield return new WaitForSecondsRealtime(0.5f);
        UIMetaGame.instance.ReInitButtonPlay();
        UIMetaGame.instance.OnClickButtonPlay();
        CallBackAndDestroy();
    }
}
