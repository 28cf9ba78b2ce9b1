/*
 * Runs a two-player comparison screen in two phases driven by incoming player data. Init stores
 * both players, requests their attributes comparison data, shows a loading dialog and fills the
 * coloured headers with click handlers, while the ability blocks stay hidden. ReceivedPlayerData
 * merges each response into the matching player and counts responses. After four, it removes the
 * loading dialog, animates both ability wheels, builds the Attributes and Profile tabs, fills
 * Attributes and requests profile data; after four more, it fills Profile. OnDestroy detaches the
 * header listeners and stops ability-wheel coroutines held in the fields.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using CielaSpike;

public class PlayerComparisonScreen : TabsContainerScreen
{
#region CHANGES_FROM_SUPERCLASS
    /// <summary>
    /// Tab keys. Their integer values, 0 and 1, are what redirectTabSuffix is cast to when choosing
    /// the starting tab.
    /// </summary>
    public enum PlayerComparisonTabsType
    {
        Attributes,
        Profile
    }

    [Header("Player Comparison Screen")]
    [Header("Player 1")]
    [SerializeField] Image player1MainBackground = null;
    [SerializeField] Image player1ClubBackground = null;
    [SerializeField] TextMeshProUGUI player1NameText = null;
    [SerializeField] Button player1Button = null;
    [SerializeField] TextMeshProUGUI player1ClubNameText = null;
    [SerializeField] Button player1ClubButton = null;
    [SerializeField] GameObject player1AbilityObject = null;
    [SerializeField] Image player1AbilityWheelImage = null;
    [SerializeField] Image player1CaFrameImage = null;
    [SerializeField] TextMeshProUGUI player1TextPlayerCa = null;
    [SerializeField] Image player1PaFrameImage = null;
    [SerializeField] TextMeshProUGUI player1TextPlayerPa = null;
    [Header("Player 2")]
    [SerializeField] Image player2MainBackground = null;
    [SerializeField] Image player2ClubBackground = null;
    [SerializeField] TextMeshProUGUI player2NameText = null;
    [SerializeField] Button player2Button = null;
    [SerializeField] TextMeshProUGUI player2ClubNameText = null;
    [SerializeField] Button player2ClubButton = null;
    [SerializeField] GameObject player2AbilityObject = null;
    [SerializeField] Image player2AbilityWheelImage = null;
    [SerializeField] Image player2CaFrameImage = null;
    [SerializeField] TextMeshProUGUI player2TextPlayerCa = null;
    [SerializeField] Image player2PaFrameImage = null;
    [SerializeField] TextMeshProUGUI player2TextPlayerPa = null;

    /// <summary>
    /// Set in Init and then enriched in place by Merge as responses arrive, so the tabs receive the
    /// merged objects.
    /// </summary>
    public Player Player1 { get; private set; }
    public Player Player2 { get; private set; }

    Color player1BackgroundColour;
    Color player1TextColour;
    Color player2BackgroundColour;
    Color player2TextColour;

    Coroutine player1AbilityWheelRoutine;
    Coroutine player2AbilityWheelRoutine;

    /// <summary>
    /// Frame rate and start delay passed to the ability-wheel coroutine.
    /// </summary>
    const int ABILITY_WHEEL_ANIM_FPS = 30;
    const float ABILITY_WHEEL_ANIM_INIT_WAIT_SECONDS = 0.4f;

    public void Init(Game game, Player player1, Player player2, int redirectTabSuffix)
    {
        base.Init(game);
        Player1 = player1;
        Player2 = player2;
        // A value of -1 means no redirect, so the first tab opens.
        this.redirectTabSuffix = redirectTabSuffix;

        game.GameRequester.RequestPlayerComparisonAttributesData(player1.StaffID, player2.StaffID);
        // Resets the two-phase state: both phases pending and the response counter at zero. The
        // loading dialog added next stays until the attributes phase completes.
        attributesDataReceived = false;
        profileDataReceived = false;
        numPlayerDataReceived = 0;
        game.UiManager.AddLoadingDialog();

        //Colours
        UiUtilities.GetBackgroundAndTextColours(Player1, out player1BackgroundColour, out player1TextColour);
        UiUtilities.GetBackgroundAndTextColours(Player2, out player2BackgroundColour, out player2TextColour);
        AddMainBackgroundColours();

        //Header
        PopulatePlayerHeader(Player1, player1ClubBackground, player1NameText, player1ClubNameText, player1BackgroundColour, player1TextColour, player1Button, player1ClubButton);
        PopulatePlayerHeader(Player2, player2ClubBackground, player2NameText, player2ClubNameText, player2BackgroundColour, player2TextColour, player2Button, player2ClubButton);

        //Ability
        player1AbilityObject.SetActive(false);
        // Both ability blocks stay hidden until the attributes data has arrived and
        // PopulatePlayersAbility shows them.
        player2AbilityObject.SetActive(false);

        //Navigation
        NavigationParameters container = game.NavigationManager.GetNavigationParameters(ScreenName);
        // Writes both players into the navigation parameters fetched for ScreenName, then adds the
        // container back under the same name.
        container.player1 = Player1;
        container.player2 = Player2;
        game.NavigationManager.AddNavigationParameters(ScreenName, container);
    }

    /// <summary>
    /// Tints each half of the screen with its player's background colour at alpha 0.07, so only a
    /// faint wash of that colour shows.
    /// </summary>
    void AddMainBackgroundColours()
    {
        Color player1MainBackgroundColour = player1BackgroundColour;
        player1MainBackgroundColour.a = 0.07f;
        player1MainBackground.color = player1MainBackgroundColour;

        Color player2MainBackgroundColour = player2BackgroundColour;
        player2MainBackgroundColour.a = 0.07f;
        player2MainBackground.color = player2MainBackgroundColour;
    }

    void PopulatePlayerHeader(Player player, Image background, TextMeshProUGUI playerNameText, TextMeshProUGUI clubNameText, Color backgroundColour, Color textColour, Button playerButton, Button clubButton)
    {
        playerNameText.text = player.GetFullName();
        clubNameText.text = player.GetClubName();
        background.color = backgroundColour;
        playerNameText.color = textColour;
        clubNameText.color = textColour;
        // Each lambda captures the player passed to this call, so each header's buttons act on
        // their own player. OnDestroy removes these listeners.
        playerButton.onClick.AddListener(() => OnPlayerClicked(player.StaffID));
        clubButton.onClick.AddListener(() => OnPlayerClubClicked(player));
    }

    void OnPlayerClicked(int playerId)
    {
        game.GameRequester.PerformSearchForPlayerId(playerId, 1);
    }

    void OnPlayerClubClicked(Player player)
    {
        // A loan club id above 0 takes priority: a player contracted to club 5 and on loan to club
        // 12 opens club 12, while with a loan id of 0 it opens club 5.
        int clubId = player.StaffClubOnLoanTo > 0 ? player.StaffClubOnLoanTo : player.StaffClubContracted;
        game.GameRequester.PerformSearchForClubId(clubId, 1);
    }

    int redirectTabSuffix = -1;
    bool attributesDataReceived;
    bool profileDataReceived;
    int numPlayerDataReceived;
    /// <summary>
    /// Number of responses that completes one phase. Responses are counted, not matched per player
    /// or per tab.
    /// </summary>
    const int TOTAL_PLAYER_DATA_RECEIVED_PER_TAB = 4;

    public void ReceivedPlayerData(Player newPlayer, int tabSuffix)
    {
        // A response whose StaffID matches neither player is not merged, but it still counts
        // toward the phase total.
        if (newPlayer.StaffID == Player1.StaffID)
        {
            Player1.Merge(newPlayer);
        }
        else if (newPlayer.StaffID == Player2.StaffID)
        {
            Player2.Merge(newPlayer);
        }

        numPlayerDataReceived++;

        // First phase: the first four responses complete the attributes data. The counter then
        // resets so the profile phase counts afresh.
        if (!attributesDataReceived && numPlayerDataReceived >= TOTAL_PLAYER_DATA_RECEIVED_PER_TAB)
        {
            attributesDataReceived = true;
            numPlayerDataReceived = 0;

            game.UiManager.RemoveLoadingDialog();

            PopulatePlayersAbility();
            AddPlayerComparisonTabsContainer();

            PopulateAttributesComparisonData();

            // Profile data is requested only after the tabs exist, so the Profile tab can show its
            // own loading dialog in the meantime.
            RequestPlayerComparisonProfileData();
        }
        else if (attributesDataReceived && !profileDataReceived && numPlayerDataReceived >= TOTAL_PLAYER_DATA_RECEIVED_PER_TAB)
        {
            profileDataReceived = true;

            PopulateProfileComparisonData();
            
        }
    }

    void PopulatePlayersAbility()
    {
        PopulateAbility(Player1, player1AbilityObject, player1AbilityWheelImage, player1CaFrameImage, player1TextPlayerCa, player1PaFrameImage, player1TextPlayerPa, player1AbilityWheelRoutine);
        PopulateAbility(Player2, player2AbilityObject, player2AbilityWheelImage, player2CaFrameImage, player2TextPlayerCa, player2PaFrameImage, player2TextPlayerPa, player2AbilityWheelRoutine);          
    }

    /// <summary>
    /// Shows one player's ability block. It colours the current-ability frame and the wheel, picks
    /// the wheel's maximum, sets the wheel to sprite "000", then starts the frame-by-frame wheel
    /// animation.
    /// </summary>
    void PopulateAbility(Player player, GameObject abilityObject, Image abilityWheelImage, Image caFrameImage, TextMeshProUGUI textPlayerCa, Image paFrameImage, TextMeshProUGUI textPlayerPa, Coroutine abilityWheelRoutine)
    {
        abilityObject.SetActive(true);
        Player.PROGRESSION_LEVEL progressionLevel = player.GetProgressionLevel();
        int currentAbility = player.GetCurrentAbility();
        int potentialAbility = player.GetPotentialAbility();

        // Update the player number colours
        UiUtilities.UpdatePlayerRatingBackground(game.SpritePool, currentAbility, caFrameImage, textPlayerCa);

        UiUtilities.UpdateImageColourByAbility(currentAbility, abilityWheelImage);

        int bestFitMaximum = 0;
        abilityWheelImage.sprite = game.SpritePool.GetSpriteFromSpritesheet("anims-spritesheet", "000");

        // Veteran levels, or a potential ability of 0, skip potential: the wheel uses a fixed
        // maximum of 100 and the PA frame is hidden. Otherwise the maximum comes from current and
        // potential ability, and the PA frame is coloured.
        if (progressionLevel != Player.PROGRESSION_LEVEL.VETERAN && 
            progressionLevel != Player.PROGRESSION_LEVEL.VETERAN_ELITE && 
            progressionLevel != Player.PROGRESSION_LEVEL.VETERAN_WORLD_CLASS && 
            potentialAbility != 0)
        {
            bestFitMaximum = PlayerUiUtilities.GetBestFitAbilityWheel(currentAbility, potentialAbility);

            // Update the player PA number colours
            UiUtilities.UpdatePlayerRatingBackground(game.SpritePool, potentialAbility, paFrameImage, textPlayerPa);
        }
        else
        {
            bestFitMaximum = 100;
            paFrameImage.gameObject.SetActive(false);
        }

        // Sprites are picked for the chosen maximum and played at ABILITY_WHEEL_ANIM_FPS after an
        // initial wait of ABILITY_WHEEL_ANIM_INIT_WAIT_SECONDS.
        List<Sprite> sprites = PlayerUiUtilities.GetAbilityWheelSprites(game, bestFitMaximum);
        abilityWheelRoutine = StartCoroutine(PlayerUiUtilities.IncrementAbilityWheel_Routine(abilityWheelImage, ABILITY_WHEEL_ANIM_FPS, ABILITY_WHEEL_ANIM_INIT_WAIT_SECONDS, sprites));
    }

    /// <summary>
    /// Builds the tab container without its background, adds Attributes then Profile, sets the tabs
    /// up, and opens either the redirect tab or the first tab.
    /// </summary>
    void AddPlayerComparisonTabsContainer()
    {
        AddTabsContainer(false);
        tabsContainer.RemoveBackground();

        tabsContainer.AddTab(PlayerComparisonTabsType.Attributes, "UI/Screens/PlayerComparison/PlayerComparisonAttributesTab", false, Singleton<LocalisationManager>.Instance.GetPlayerAttributesString("Attributes"));
        tabsContainer.AddTab(PlayerComparisonTabsType.Profile, "UI/Screens/PlayerComparison/PlayerComparisonProfileTab", false, Singleton<LocalisationManager>.Instance.GetPlayerComparisonString("Profile"));
        
        SetupTabs();

        if (redirectTabSuffix != -1)
        {
            // redirectTabSuffix is cast straight to the enum, so 0 opens Attributes and 1 opens
            // Profile.
            tabsContainer.ScrollToTab((PlayerComparisonTabsType)redirectTabSuffix, true);
        }
        else
        {
            tabsContainer.ScrollToFirstTab(true);
        }
    }

    void PopulateAttributesComparisonData()
    {
        // If the lookup returns null, nothing is populated.
        TabBase tabBase = tabsContainer.GetTab(PlayerComparisonTabsType.Attributes);
        if (tabBase != null)
        {
            PlayerComparisonAttributesTab tab = tabBase as PlayerComparisonAttributesTab;
            tab.PopulateData(Player1, Player2);
        }
    }

    void RequestPlayerComparisonProfileData()
    {
        // Sends the second request, then puts a loading dialog on the Profile tab, which
        // PopulateProfileComparisonData removes before filling it.
        game.GameRequester.RequestPlayerComparisonProfileData(Player1.StaffID, Player2.StaffID);
        TabBase profileTabBase = tabsContainer.GetTab(PlayerComparisonTabsType.Profile);
        if (profileTabBase != null)
        {
            profileTabBase.AddLoadingDialog();
        }
    }

    void PopulateProfileComparisonData()
    {
        TabBase profileTabBase = tabsContainer.GetTab(PlayerComparisonTabsType.Profile);
        if (profileTabBase != null)
        {
            PlayerComparisonProfileTab profileTab = profileTabBase as PlayerComparisonProfileTab;
            profileTab.RemoveLoadingDialog(true);
            profileTab.PopulateData(Player1, Player2);
        }
    }

    /// <summary>
    /// Detaches every header listener added in PopulatePlayerHeader and stops any wheel coroutine
    /// still referenced by the fields, all before the base cleanup.
    /// </summary>
    protected override void OnDestroy()
    {
        player1Button.onClick.RemoveAllListeners();
        player1ClubButton.onClick.RemoveAllListeners();
        player2Button.onClick.RemoveAllListeners();
        player2ClubButton.onClick.RemoveAllListeners();

        if(player1AbilityWheelRoutine != null)
        {
            StopCoroutine(player1AbilityWheelRoutine);
            player1AbilityWheelRoutine = null;
        }

        if(player2AbilityWheelRoutine != null)
        {
            StopCoroutine(player2AbilityWheelRoutine);
            player2AbilityWheelRoutine = null;
        }

        base.OnDestroy();
    }
#endregion
}
