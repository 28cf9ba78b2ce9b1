/*
 * Base for dialogs: Init runs Begin and then posts a ScreenVisitedLogger named after the last path
 * segment of DialogName. Close destroys the dialog object and tells the UiManager. Subclasses
 * override these steps and OnDestroy.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using TMPro;
using System.IO;

public class DialogBase : UIBase
{
    public string DialogName { get; set; }

    public virtual void Init(Game game)
    {
        Begin(game);
        SendPrismEvent();
    }

    public virtual void Close()
    {
        // The second test catches a Unity object that is already destroyed, which compares equal
        // to null although the reference is set.
        if ((gameObject != null) && !gameObject.Equals(null))
        {
            Destroy(gameObject);
        }

        game.UiManager.DialogClosed();
    }

    public virtual void OnBackClicked() 
    {
        Close();
    }

    protected virtual void SendPrismEvent() 
    {
        //GENERIC EVENT
        Singleton<PrismHelper>.Instance.PostToPrism(new ScreenVisitedLogger(Path.GetFileName(DialogName), 0, 0));
    }

    protected virtual void OnDestroy()
    {
    }
}
