/*
 * A menu entry button. Init sets its icon by name from the UI spritesheet, its label and a "new"
 * badge, then stores a callback. The button's click listener forwards to that callback.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class MenuElement : WidgetBase
{
    [SerializeField]
    Button button;

    [SerializeField]
    Image icon;

    [SerializeField]
    TextMeshProUGUI textName;

    [SerializeField]
    GameObject newObject;

    private Game game;
    private UnityEngine.Events.UnityAction buttonCallback;

    public void Init(Game game, string name, string iconName, UnityEngine.Events.UnityAction buttonCallback, bool isNew)
    {
        this.game = game;
        this.buttonCallback = buttonCallback;

        icon.sprite = game.SpritePool.GetSpriteFromSpritesheet("ui-spritesheet", iconName);
        textName.text = name;

        newObject.SetActive(isNew);

        button.onClick.AddListener(OnClicked);
    }

    private void OnClicked()
    {
        // A null callback makes the click a no-op instead of throwing.
        if (buttonCallback != null)
        {
            buttonCallback();
        }
    }

    protected override void OnDestroy()
    {
        button.onClick.RemoveAllListeners();
        base.OnDestroy();
    }
}
