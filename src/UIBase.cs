/*
 * Base UI behaviour that stores the game reference when Begin is called.
 */
using UnityEngine;

public class UIBase : MonoBehaviour
{
    protected Game game;

    protected virtual void Begin(Game game)
    {
        this.game = game;
    }
}
