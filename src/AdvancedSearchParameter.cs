/*
 * Builds one row of the advanced search filter list: a top area with a tick toggle and an expand
 * button, and a content panel whose prefab is picked by the parameter type. Init stores the game
 * and type, collapses the panel to measure the collapsed height, wires the buttons (except for
 * NAME, which has no top area), then AddContent instantiates the panel. The Enabled flag set by
 * the tick or by expanding decides whether UpdateAdvancedSearchData pushes the panel's values or
 * tells it to disable. Expanding and collapsing resize the row and force an immediate rebuild of
 * the parent layout so sibling rows move with it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Init must be called before any other member, since every method relies on game, type and the
/// layout fields it sets.
/// </summary>
public class AdvancedSearchParameter : WidgetBase {

    [SerializeField] private Button tickButton = null;
    [SerializeField] private Image tickIcon = null;
    [SerializeField] private TextMeshProUGUI nameText = null;
    [SerializeField] private Button button = null;
    [SerializeField] private GameObject topArea = null;
    [SerializeField] private GameObject contentArea = null;

    private Game game;
    private AdvancedSearchScreen.PARAMETER_TYPES type;
    /// <summary>
    /// Stays null for types not handled in AddContent, which is why every use is null-checked.
    /// </summary>
    private AdvancedSearchParameterContentBase content;
    /// <summary>
    /// Height of the row with the content panel hidden; restored on collapse.
    /// </summary>
    private float defaultHeight;
    private RectTransform parentTransform;

    public bool Enabled { get; private set; }
    public bool Expanded { get; private set; }
    public bool HasError { get; private set; }
    public string ErrorMessage { get; private set; }

    public void Init(Game game, AdvancedSearchScreen.PARAMETER_TYPES type, string name) {
        this.game = game;        
        this.type = type;        
        Enabled = false;
        Expanded = false;
        HasError = false;
        ErrorMessage = string.Empty;

        contentArea.SetActive(false);
        // The panel is hidden first so the measured height is the collapsed one, not the expanded
        // one.
        defaultHeight = GetHeight();
        // Cached so each height change can rebuild the parent's layout at once instead of waiting
        // for the next layout pass.
        parentTransform = (base.transform.parent.transform as RectTransform);

        // The NAME row has no top area, so it gets no tick or expand listeners and can only be
        // enabled by the Expand call made in AddContent.
        if (type == AdvancedSearchScreen.PARAMETER_TYPES.NAME) {
            topArea.SetActive(false);
            contentArea.SetActive(true);
        } else {
            nameText.text = name;
            button.onClick.AddListener(OnButtonClicked);
            tickButton.onClick.AddListener(OnTickButtonClicked);
        }
        AddContent();
    }

    private void AddContent() {        
        switch (type) {
            case AdvancedSearchScreen.PARAMETER_TYPES.NAME:
                // Only this case expands at creation, which also enables the parameter through
                // Expand.
                GameObject nameGO = UiUtilities.AddPrefab("UI/Widgets/AdvancedSearch/AdvancedSearchParameterContentName", game, contentArea.transform as RectTransform);
                AdvancedSearchParameterContentName name = nameGO.GetComponent<AdvancedSearchParameterContentName>();
                name.Init(game);
                content = name;

                Expand();
                break;
            case AdvancedSearchScreen.PARAMETER_TYPES.AGE:
                GameObject ageGO = UiUtilities.AddPrefab("UI/Widgets/AdvancedSearch/AdvancedSearchParameterContentAge", game, contentArea.transform as RectTransform);
                AdvancedSearchParameterContentAge age = ageGO.GetComponent<AdvancedSearchParameterContentAge>();
                age.Init(game);
                content = age;
                break;
            case AdvancedSearchScreen.PARAMETER_TYPES.POSITION:
                GameObject positionGO = UiUtilities.AddPrefab("UI/Widgets/AdvancedSearch/AdvancedSearchParameterContentPositions", game, contentArea.transform as RectTransform);
                AdvancedSearchParameterContentPositions positions = positionGO.GetComponent<AdvancedSearchParameterContentPositions>();
                positions.Init(game);
                content = positions;
                break;
            case AdvancedSearchScreen.PARAMETER_TYPES.NATIONALITY:
                // NATIONALITY and CLUB_NATION share one prefab and differ only by the TYPE passed
                // to Init; CURRENT_ABILITY and POTENTIAL_ABILITY do the same below.
                GameObject natGO = UiUtilities.AddPrefab("UI/Widgets/AdvancedSearch/AdvancedSearchParameterContentNation", game, contentArea.transform as RectTransform);
                AdvancedSearchParameterContentNation nation = natGO.GetComponent<AdvancedSearchParameterContentNation>();
                nation.Init(game, AdvancedSearchParameterContentNation.TYPE.NATION);
                content = nation;
                break;
            case AdvancedSearchScreen.PARAMETER_TYPES.CLUB_NATION:
                GameObject cluGO = UiUtilities.AddPrefab("UI/Widgets/AdvancedSearch/AdvancedSearchParameterContentNation", game, contentArea.transform as RectTransform);
                AdvancedSearchParameterContentNation clubnation = cluGO.GetComponent<AdvancedSearchParameterContentNation>();
                clubnation.Init(game, AdvancedSearchParameterContentNation.TYPE.CLUB_NATION);
                content = clubnation;
                break;
            case AdvancedSearchScreen.PARAMETER_TYPES.CONTRACT_END:
                GameObject contractGO = UiUtilities.AddPrefab("UI/Widgets/AdvancedSearch/AdvancedSearchParameterContentContractEnd", game, contentArea.transform as RectTransform);
                AdvancedSearchParameterContentContractEnd contract = contractGO.GetComponent<AdvancedSearchParameterContentContractEnd>();
                contract.Init(game);
                content = contract;              
                break;
            case AdvancedSearchScreen.PARAMETER_TYPES.CURRENT_ABILITY:
                GameObject caGO = UiUtilities.AddPrefab("UI/Widgets/AdvancedSearch/AdvancedSearchParameterContentAbility", game, contentArea.transform as RectTransform);
                AdvancedSearchParameterContentAbility ca = caGO.GetComponent<AdvancedSearchParameterContentAbility>();
                ca.Init(game, AdvancedSearchParameterContentAbility.TYPE.CURRENT_ABILITY);
                content = ca;
                break;
            case AdvancedSearchScreen.PARAMETER_TYPES.POTENTIAL_ABILITY:
                GameObject paGO = UiUtilities.AddPrefab("UI/Widgets/AdvancedSearch/AdvancedSearchParameterContentAbility", game, contentArea.transform as RectTransform);
                AdvancedSearchParameterContentAbility pa = paGO.GetComponent<AdvancedSearchParameterContentAbility>();
                pa.Init(game, AdvancedSearchParameterContentAbility.TYPE.POTENTIAL_ABILITY);
                content = pa;
                break;
            // Unlisted types leave content null, so the row expands to the fixed fallback height
            // and skips all data updates.
            default:
                break;
        }
    }

    /// <summary>
    /// Collapsing only hides the panel; it leaves Enabled unchanged, so a collapsed filter can
    /// still apply.
    /// </summary>
    public void OnButtonClicked() {
        if (Expanded) {
            Expanded = false;
            contentArea.SetActive(false);
            SetHeight(defaultHeight);

            LayoutRebuilder.ForceRebuildLayoutImmediate(parentTransform);
        } else {
            Expand();
        }
    }

    private void Expand() {
        Expanded = true;
        contentArea.SetActive(true);
        if (content != null) {
            // The content reports its own full height; with no content the row falls back to 200
            // units.
            SetHeight(content.totalHeight);
        } else {
            SetHeight(200);
        }

        // Opening a filter also switches it on, and enabling pushes the panel's current values
        // straight away.
        if (!Enabled) {
            Enable();
        }
        LayoutRebuilder.ForceRebuildLayoutImmediate(parentTransform);
    }

    /// <summary>
    /// The tick toggles Enabled without changing whether the panel is expanded.
    /// </summary>
    public void OnTickButtonClicked() {
        if (Enabled) {
            Disable();
        } else {
            Enable();
        }
    }

    private void Enable() {
        Enabled = true;
        tickIcon.sprite = game.SpritePool.GetSpriteFromSpritesheet("ui-spritesheet", "icon-yes");
        if (content != null) {
            content.UpdateAdvancedSearchData();
        }
    }

    private void Disable() {
        Enabled = false;
        tickIcon.sprite = game.SpritePool.GetSpriteFromSpritesheet("ui-spritesheet", "icon-yes-off");
        if (content != null) {
            content.Disable();
        }
    }

    /// <summary>
    /// Errors are copied only while enabled; a disabled parameter keeps whatever HasError and
    /// ErrorMessage it last had.
    /// </summary>
    public void UpdateAdvancedSearchData() {
        if (content != null) {
            if (Enabled) {
                content.UpdateAdvancedSearchData();

                HasError = content.HasError;
                ErrorMessage = content.ErrorMessage;
            } else {
                content.Disable();
            }
        }
    }

    public void UpdateParameterFromAdvancedSearchData() {
        if (content != null) {
            content.UpdateParameterFromAdvancedSearchData();
        }
    }

    protected override void OnDestroy() {
        tickButton.onClick.RemoveAllListeners();
        button.onClick.RemoveAllListeners();

        base.OnDestroy();
    }
}
