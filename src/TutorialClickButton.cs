/*
 * Locks every other interactable button that FindObjectsOfType returns when the step starts, then
 * waits for a click on the subclass's button. That click removes the listener, runs the callback
 * and destroys the step. On destroy, only the buttons this step locked are made interactable
 * again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A step that waits for a click on one button; while it lives no other button can be clicked.
/// </summary>
public abstract class TutorialClickButton : TutorialTaskBase
{
    public abstract Button button { get; }
    List<Button> m_LockedButtons = new List<Button>();

    protected override void Start()
    {
        base.Start();
        StayInteractableOneButton(button);
        button.onClick.AddListener(OnClickToButton);
    }

    protected virtual void OnClickToButton()
    {
        button.onClick.RemoveListener(OnClickToButton);
        CallBackAndDestroy();
    }

    protected void StayInteractableOneButton(Button oneButton)
    {
        foreach (Button other in FindObjectsOfType<Button>())
        {
            if (other != oneButton && other.interactable)
            {
                other.interactable = false;
                // Buttons that were already disabled are never recorded, so they stay disabled
                // when the step ends.
                m_LockedButtons.Add(other);
            }
        }
    }

    void OnDestroy()
    {
        foreach (Button locked in m_LockedButtons)
        {
            // Skips buttons destroyed while the step was alive.
            if (locked)
                locked.interactable = true;
        }
    }
}
