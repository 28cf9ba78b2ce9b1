/*
 * Shows a set message in place of the scroll area when no dynamic lists arrive, and otherwise
 * hides the message and builds the lists as the base tab does. Call SetMessageToDisplay before the
 * lists arrive, and Init before any list is shown, since Init finds the message's parent object.
 */
using TMPro;
using UnityEngine;

public class GenericListMessageTab : GenericListTab
{
    [UnityEngine.Header("GenericListMessageTab")]
    [SerializeField] protected TextMeshProUGUI messageText;

    protected GameObject messageParent;
    protected string messageToDisplay = string.Empty;

    public override void Init()
    {
        base.Init();

        messageParent = messageText.transform.parent.gameObject;
    }

    public void SetMessageToDisplay(string message)
    {
        messageToDisplay = message;
    }

    protected override void AddDynamicLists(System.Collections.Generic.List<DynamicList> dynamicLists)
    {
        // A null list is handled like an empty one, so the base loop is never reached with null.
        if (null == dynamicLists || dynamicLists.Count == 0)
        {
            ShowMessage();
        }
        else
        {
            messageParent.SetActive(false);
            scrollRectNested.gameObject.SetActive(true);
            base.AddDynamicLists(dynamicLists);
        }
    }

    private void ShowMessage()
    {
        messageParent.SetActive(true);
        scrollRectNested.gameObject.SetActive(false);
        messageText.text = messageToDisplay;
    }
}
