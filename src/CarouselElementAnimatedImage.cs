/*
 * Turns an image carousel card into a slideshow that loops through sprites from one spritesheet
 * and opens a store link when tapped. Init loads the frames in the order the names are given, then
 * starts a coroutine. The coroutine shows each frame for SECONDS_PER_FRAME and wraps back to the
 * first. OnDestroy stops the coroutine before the base class removes the button listeners.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Collections;
using System.Collections.Generic;

public class CarouselElementAnimatedImage : CarouselElementImage
{
    private List<Sprite> animationFrames = new List<Sprite>();
    private const float SECONDS_PER_FRAME = 2.0f;

    private Coroutine animationRoutine;

    public void Init(Game game, string[] spriteNames, string spritesheet, string iosUrl, string androidUrl = "") 
    {
        // This calls the single-argument Init on CarouselElementBase, which only stores the game,
        // so this method sets the URLs and listener itself.
        base.Init(game);
        this.iosUrl = iosUrl;
        this.androidUrl = androidUrl;

        button.onClick.AddListener(OnButtonClicked);

        for (int i = 0; i < spriteNames.Length; i++) 
        {
            animationFrames.Add(game.SpritePool.GetSpriteFromSpritesheet(spritesheet, spriteNames[i]));
        }

        animationRoutine = StartCoroutine(Animation_Routine(SECONDS_PER_FRAME));
    }

    private IEnumerator Animation_Routine(float secondsPerFrame)
    {
        int index = 0;

        while (true)
        {
            background.sprite = animationFrames[index];

            yield return new WaitForSeconds(secondsPerFrame);

            // The index wraps to 0 after the last frame, so three frames show as 0, 1, 2, 0, and
            // so on.
            index = (index < animationFrames.Count - 1) ? index + 1 : 0;
        }
    }

    protected override void OnDestroy() 
    {
        StopCoroutine(animationRoutine);

        base.OnDestroy();
    }
}
