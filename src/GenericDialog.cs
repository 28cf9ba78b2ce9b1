/*
 * Configurable message dialog with a title, a text and either one button or an OK/cancel pair.
 * Each public Init overload first runs the shared private Init, which calls the base Init and
 * stores the texts and callback. It then shows and wires its own buttons. The single button and
 * the OK button both run the stored callback, if there is one, and then close; cancel only closes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using TMPro;

public class GenericDialog : DialogBase
{
    [SerializeField]
    private TextMeshProUGUI title;

    [SerializeField]
    private Image background;

    [SerializeField]
    private TextMeshProUGUI dialogText;

    [Header("One Button")]

    [SerializeField]
    private Button button;

    [SerializeField]
    private TextMeshProUGUI buttonText;

    [Header("Two Buttons")]

    [SerializeField]
    private Button buttonOk;

    [SerializeField]
    private TextMeshProUGUI buttonOkText;

    [SerializeField]
    private Button buttonCancel;

    [SerializeField]
    private TextMeshProUGUI buttonCancelText;

    /// <summary>
    /// Shared by both layouts; when it is null, the button just closes.
    /// </summary>
    private UnityAction callback;
    public void Init(Game game, string title, string dialogText, string buttonText, UnityAction callback)
    {
        // Overload resolution picks the private four-argument Init here, not this method.
        Init(game, title, dialogText, callback);
        
        button.gameObject.SetActive(true);
        this.buttonText.text = buttonText;
        
        button.onClick.AddListener(OnButtonClicked);
    }

    public void Init(Game game, string title, string dialogText, string buttonOkText, string buttonCancelText, UnityAction callbackOk)
    {
        Init(game, title, dialogText, callbackOk);

        //Activate the parent panel that holds both buttons
        buttonOk.transform.parent.gameObject.SetActive(true);
        this.buttonOkText.text = buttonOkText;
        this.buttonCancelText.text = buttonCancelText;

        buttonOk.onClick.AddListener(OnButtonClicked);
        buttonCancel.onClick.AddListener(Close);
    }

    private void Init(Game game, string title, string dialogText, UnityAction callback)
    {
        // The base Init runs first, so the screen-visited event is posted before the texts are
        // filled.
        Init(game);
        this.title.text = title;
        this.dialogText.text = dialogText;
        this.callback = callback;
    }

    private void OnButtonClicked()
    {
        if (callback != null)
        {
            // The callback runs before Close, while the dialog still exists.
            callback();
        }

        Close();
    }

    protected override void OnDestroy()
    {
        // All three buttons are cleared, whichever layout was used.
        button.onClick.RemoveAllListeners();
        buttonOk.onClick.RemoveAllListeners();
        buttonCancel.onClick.RemoveAllListeners();
        base.OnDestroy();
    }
}
