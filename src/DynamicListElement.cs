/*
 * Shows one dynamic list as a tappable row with its description and, for nation lists, a flag.
 * Tapping opens the dynamic list screen and logs a screen visit under the list's name.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class DynamicListElement : WidgetBase
{
    [SerializeField]
    private Button button;
    [SerializeField]
    private TextMeshProUGUI listName;
    [SerializeField]
    private Image icon;

    private Game game;
    private DynamicList dynamicList;

    public void Init(Game game, DynamicList dynamicList)
    {
        this.game = game;
        this.dynamicList = dynamicList;

        listName.text = dynamicList.dynamic_list_descr;
        button.onClick.AddListener(ListClicked);
        AddIconByType();
    }

    /// <summary>
    /// Only nation-type lists get an icon, a flag looked up by the list's type object id. Every
    /// other type hides the icon object rather than leaving the prefab's sprite visible.
    /// </summary>
    private void AddIconByType()
    {
        int type = dynamicList.dynamic_list_type;
        switch (type)
        {
            case DynamicList.TYPE_NATION:
                icon.sprite = game.SpritePool.GetFlagSprite(dynamicList.dynamic_list_type_objectid);
                break;
            default:
                icon.gameObject.SetActive(false);
                break;
        }
    }

    private void ListClicked()
    {
        // The screen is shown before the visit is posted, and the list name, not its description,
        // is what gets logged.
        game.UiManager.ShowDynamicListScreen(dynamicList);
        Singleton<PrismHelper>.Instance.PostToPrism(new ScreenVisitedLogger(dynamicList.dynamic_list_name, 0, 0));
    }

    protected override void OnDestroy()
    {
        button.onClick.RemoveAllListeners();
        base.OnDestroy();
    }
}
