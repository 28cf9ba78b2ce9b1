/*
 * Static helpers for player screens: an ability wheel, comparison arrows, a compare action and an
 * unlock countdown. GetBestFitAbilityWheel turns current ability as a share of potential into a
 * multiple of 5. GetAbilityWheelSprites loads one frame for each 5 up to a given end value, and
 * IncrementAbilityWheel_Routine shows those frames one after another on an Image.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PlayerUiUtilities : MonoBehaviour
{
    /// <summary>
    /// Rounds ca as a percentage of pa to the nearest 5. With ca 63 and pa 100, the remainder is 3,
    /// which is at least 2.5, so the result is 60 + 5 = 65; with ca 62 it is 60.
    /// </summary>
    public static int GetBestFitAbilityWheel(int ca, int pa)
    {
        float PAPercentage = ((ca * 100) / (float)pa);
        float nearest5mod = PAPercentage % 5f;
        float nearest5 = PAPercentage - nearest5mod;
        int returnValue = (int)nearest5;
        if (nearest5mod >= 2.5f)
        {
            // Round, rather than floor, the value
            returnValue += 5;
        }

        return returnValue;
    }

    public static List<Sprite> GetAbilityWheelSprites(Game game, int endValue)
    {
        List<Sprite> sprites = new List<Sprite>();
        // Loads frames at 0, 5, 10 and so on up to endValue, named with three digits. An endValue
        // of 65 loads 000 through 065, which is 14 sprites.
        for (int i = 0; i <= endValue; i += 5)
        {
            string spriteName = i.ToString("000");
            sprites.Add(game.SpritePool.GetSpriteFromSpritesheet("anims-spritesheet", spriteName));
        }

        return sprites;
    }

    public static IEnumerator IncrementAbilityWheel_Routine(Image abilityWheelImage, int framesPerSecond, float initWaitSeconds, List<Sprite> sprites)
    {
        // At 20 frames per second each sprite stays for 0.05 s, and the last sprite remains on
        // screen when the loop ends.
        float secondsPerFrame = 1f / framesPerSecond;
        yield return new WaitForSeconds(initWaitSeconds);
        for (int i = 0; i < sprites.Count; ++i)
        {
            abilityWheelImage.sprite = sprites[i];
            yield return new WaitForSeconds(secondsPerFrame);
        }
    }

    public static void PlayerComparisonPopulateArrows(SpritePool spritePool, double value1, double value2, Image player1Arrow, Image player2Arrow)
    {
        // Equal values hide both arrows. Otherwise the larger value gets the up arrow in the good
        // colour, and the other gets the down arrow in the bad colour.
        if (value1 == value2)
        {
            player1Arrow.gameObject.SetActive(false);
            player2Arrow.gameObject.SetActive(false);
        }
        else if (value1 > value2)
        {
            PlayerComparisonSetArrowImage(spritePool, player1Arrow, "icon-change-arrows-up", GameConstants.PLAYER_GOOD_ATTRIBUTE_COLOUR);
            PlayerComparisonSetArrowImage(spritePool, player2Arrow, "icon-change-arrows-down", GameConstants.PLAYER_BAD_ATTRIBUTE_COLOUR);
        }
        else
        {
            PlayerComparisonSetArrowImage(spritePool, player1Arrow, "icon-change-arrows-down", GameConstants.PLAYER_BAD_ATTRIBUTE_COLOUR);
            PlayerComparisonSetArrowImage(spritePool, player2Arrow, "icon-change-arrows-up", GameConstants.PLAYER_GOOD_ATTRIBUTE_COLOUR);
        }
    }

    static void PlayerComparisonSetArrowImage(SpritePool spritePool, Image arrowsImage, string arrowIcon, Color colour)
    {
        arrowsImage.sprite = spritePool.GetSpriteFromSpritesheet("ui-spritesheet", arrowIcon);
        arrowsImage.color = colour;
    }

    public static void OnPlayerComparedClicked(Game game, Player player)
    {
        // A player who is not available for comparison opens the paywall instead of the chooser.
        if(game.IsPlayerAvailableForComparison(player.StaffID))
        {
            game.UiManager.ShowPlayerComparisonChooseScreen(player, -1);
        }
        else
        {
            game.UiManager.ShowPaywallDialog(player.StaffID);
        }
    }

    public static void UpdateUnlockedTimeRemaining(System.TimeSpan countdown, TextMeshProUGUI timeText, Image background)
    {
        timeText.text = StringUtilities.GetTranslatedCountdown(countdown);

        // Counts whole hours, rounded down. For example, 1 h 30 min gives 1 and uses the normal
        // colour; under one hour uses the bad colour, and two hours or more uses the good colour.
        var hoursLeft = (int)System.Math.Floor(countdown.TotalHours);

        if (hoursLeft < 1)
        {
            background.color = GameConstants.PLAYER_BAD_ATTRIBUTE_COLOUR;
        }
        else if (hoursLeft >= 2)
        {
            background.color = GameConstants.PLAYER_GOOD_ATTRIBUTE_COLOUR;
        }
        else
        {
            background.color = GameConstants.PLAYER_NORMAL_ATTRIBUTE_COLOUR;
        }
    }
}
