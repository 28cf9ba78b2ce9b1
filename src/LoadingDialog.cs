/*
 * Dialog that ignores back presses and posts no screen-visited event on Init.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class LoadingDialog : DialogBase
{
    public override void OnBackClicked()
    {
        //Nothing
    }

    protected override void SendPrismEvent()
    {
        //Nothing
    }
}
