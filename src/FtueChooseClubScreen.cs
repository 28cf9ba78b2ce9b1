/*
 * A screen whose setup only passes the game to ScreenBase.
 */
using UnityEngine;
using UnityEngine.UI;

using TMPro;

using DG.Tweening;

public class FtueChooseClubScreen : ScreenBase {
    public override void Init(Game game) {
        base.Init(game);
    }
}
