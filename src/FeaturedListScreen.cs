/*
 * Fills the list from the cached carousel objects if there are any, otherwise requests the
 * carousel data.
 */
using UnityEngine;

public class FeaturedListScreen : ListScreenBase
{
    public override void Init(Game game)
    {
        base.Init(game);

        if (game.CarouselObjectsList.Count > 0)
        {
            SetObjectsList(game.CarouselObjectsList);
        }
        else
        {
            game.GameRequester.RequestCarouselData();
        }
    }
}
